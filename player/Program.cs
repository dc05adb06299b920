using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in: loads level 0 (or the first argument) and runs 12 s of
/// frames (or the second argument), ending early when the game quits.
/// </summary>
public static class Program
{
	static void Main(string[] args)
	{
		Levels.Register();
		Host.Load(args.Length > 0 ? int.Parse(args[0]) : 0);
		Host.Run(args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 12);
	}
}

/// <summary>
/// The level table: the scene objects that carry the project's scripts. Every other object of a
/// level is a placeholder that the engine stand-in makes when the scripts look for it.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		Host.Level(0, () => Host.Create("Splash", typeof(Splash), typeof(LockInApps)));
		Host.Level(1, () => {
			Host.Create("MainMenuObject", typeof(MainMenuScript));
			Host.Create("bgsound", typeof(BgSoundController));
		});
		Host.Level(2, () => {
			Host.Create("CharSelection", typeof(CharSelection));
			Host.Create("bgsound", typeof(BgSoundController));
		});
		Host.Level(3, () => Host.Create("MovingCharacter", typeof(CharMoving)));
		Host.Level(4, () => Treatment("Penguine", typeof(Penguine), true));
		Host.Level(5, () => Treatment("PolarBear", typeof(PolarBear), true));
		Host.Level(6, () => Treatment("Seal", typeof(Seal), true));
		Host.Level(7, () => {
			Treatment("Igloo", typeof(Igloo), false);
			Host.Create("iceCube").transform.position = new Vector3(-1, -3.5f, 0);
			Host.Create("spadeRect").transform.position = new Vector3(1, -3.5f, 0);
		});
		Host.Level(8, () => {
			Host.Create("StoreSound", typeof(StoreSound));
			tk2dUIDemo5Controller list = Host.Create("StoreList", typeof(tk2dUIDemo5Controller)).GetComponent<tk2dUIDemo5Controller>();
			list.autoScrollableArea = list.GetComponent<tk2dUIScrollableArea>();
			list.autoScrollableArea.contentContainer = GameObject.Find("Content");
			list.gameObjName = "storeItem";
			list.collection = new tk2dSpriteCollectionData();
			for (int i = 0; i <= 5; i++) list.collection.GetSpriteIdByName(list.gameObjName + i);
		});
	}

	static void Treatment(string name, Type level, bool bandages)
	{
		Host.Create(name, level, typeof(FSCMainScript), typeof(ActionHandler));
		if (bandages) Host.Create("BandageDialog", typeof(DressupDialogScene)).GetComponent<DressupDialogScene>().collection = new tk2dSpriteCollectionData();
		Host.Create("StickerDialog", typeof(StickerDialogScene)).GetComponent<StickerDialogScene>().collection = new tk2dSpriteCollectionData();
	}
}
