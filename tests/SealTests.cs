/*
 * Plays through the seal level (level 6) in order: pin, hammer, tissue, three bandages and last
 * the towel. After the towel, isSealDone is set and the completion sound and well-done object
 * appear. Open places each tool at its tray spot and sets up the towel as a rubbing tool aimed at
 * Seal. Bandage repeats the dummy-bandage drop and thumbnail pick for each cut.
 */
using UnityEngine;
using Xunit;

public class SealTests : GameTest
{
	/// <summary>
	/// Tray spot of the dummy bandage, used as the start of every bandage drop.
	/// </summary>
	static readonly Vector2 dummy = new Vector2(0.5f, -3.5f);

	// Level 6 with its tools on their trays, as the scene holds them.
	static void Open()
	{
		Host.Load(6);
		Tool("pinTool", -2, -3.5f, "injectionRect");
		Tool("hammerseal", -0.8f, -3.5f, "hammerRect");
		Tool("tissue", 1.8f, -3.5f, "tissuerect");
		Tool("Dumybandag", dummy.x, dummy.y);
		Rubber("towelseal", "postTowelDoneSeal", "Seal", -2, -2.6f, new Vector2(1, 1.5f));
		Host.Frame();
	}

	static void Bandage(Vector2 cut, int thumbnail)
	{
		Drag(dummy, cut);
		// The 0.1 s wait lets the thumbnail picker appear before the tap.
		Host.Run(0.1f);
		Tap(At("sc2_thmb_bandage" + thumbnail));
	}

	[Fact]
	public void PinHammerTissueThreeBandagesAndTowelSayWellDone()
	{
		Open();
		GameManager game = GameManager.Instance;
		Drag(new Vector2(-2, -3.5f), new Vector2(-0.1f, 0.47f));
		Assert.True(game.bpin);
		Host.Run(1.6f);
		Assert.Null(GameObject.Find("pimple"));
		Assert.True(Shows("pimpleText"));

		// The hammer drag lasts 1.1 s, and the ice object is gone once it ends.
		Drag(new Vector2(-0.8f, -3.5f), new Vector2(-0.4f, -1.7f), 1.1f);
		Assert.True(game.bhammerSeal);
		Assert.Null(GameObject.Find("ice"));
		Assert.True(Shows("hammerText"));

		Drag(new Vector2(1.8f, -3.5f), new Vector2(-1, -0.25f));
		Assert.True(game.bfluCleanerSeal);
		Host.Run(1.9f);
		Assert.Equal(0f, GameObject.Find("flue").GetComponent<tk2dSprite>().color.a);
		Assert.True(Shows("tissueText"));

		Bandage(new Vector2(-0.87f, -1.28f), 2);
		// Thumbnail 2 on the first cut sets bandag1 to sc2_itm_bandage2, so each cut takes the
		// number of the thumbnail tapped.
		Assert.Equal("sc2_itm_bandage2", SpriteName("bandag1"));
		Bandage(new Vector2(0.04f, -0.42f), 5);
		// Two bandages are not enough; bbandageDone turns true only with the third.
		Assert.False(game.bbandageDone);
		Bandage(new Vector2(-0.36f, -2.14f), 7);
		Assert.Equal("sc2_itm_bandage7", SpriteName("bandag3"));
		Assert.True(game.bbandageDone);
		Assert.True(Shows("bandageText"));

		Assert.False(game.isSealDone);
		// The 1 s towel rub followed by a 1.5 s run sets btowelSeal and completes the level.
		Drag(new Vector2(-2, -2.6f), new Vector2(1, 1.5f), 1);
		Host.Run(1.5f);
		Assert.True(game.btowelSeal);
		Assert.True(game.isSealDone);
		Assert.True(Recorded("[sound] completionSound"));
		Assert.NotNull(GameObject.Find("welldone"));
	}
}
