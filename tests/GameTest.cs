using System;
using UnityEngine;
using Xunit;

// The tests share the engine stand-in's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game on the engine stand-in with the player's level table, and fails
/// when a script threw inside a frame.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		Levels.Register();
	}

	public void Dispose()
	{
		Assert.True(Host.Errors.Count == 0, string.Join("\n", Host.Errors));
	}

	protected static bool Recorded(string line)
	{
		return Host.Events.Contains(line);
	}

	protected static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	/// <summary>Presses the pointer on a world point, moves it to another, holds it there, and releases.</summary>
	protected static void Drag(Vector2 from, Vector2 to, float hold = 0.05f)
	{
		Host.Pointer(from, true);
		Host.Frame();
		Host.Pointer(to, true);
		Host.Frame();
		Host.Run(hold);
		Host.Pointer(to, false);
		Host.Frame();
	}

	/// <summary>Taps a world point: press on one frame, release on the next.</summary>
	protected static void Tap(Vector2 point)
	{
		Host.Pointer(point, true);
		Host.Frame();
		Host.Pointer(point, false);
		Host.Frame();
	}

	/// <summary>A scene tool with its drag script, and the zone object the level tests as its child.</summary>
	protected static GameObject Tool(string name, float x, float y, string rect = null, Type script = null)
	{
		GameObject tool = Host.Create(name, script ?? typeof(Drag));
		tool.transform.position = new Vector3(x, y, 0);
		if (rect != null) Child(rect, tool);
		return tool;
	}

	/// <summary>Puts the scene object of that name on its parent's position, as its child.</summary>
	protected static void Child(string name, GameObject parent)
	{
		Transform child = GameObject.Find(name).transform;
		child.parent = parent.transform;
		child.localPosition = Vector3.zero;
	}

	/// <summary>A rubbing tool whose rect fades the sprites at the given spots and then sends action to target.</summary>
	protected static DragAlphaDECMulti Rubber(string name, string action, string target, float x, float y, params Vector2[] spots)
	{
		DragAlphaDECMulti tool = Tool(name, x, y, name + "Rect", typeof(DragAlphaDECMulti)).GetComponent<DragAlphaDECMulti>();
		tool.rectSpr = GameObject.Find(name + "Rect").GetComponent<tk2dSprite>();
		tool.actionName = action;
		tool.targetObject = GameObject.Find(target);
		tool.sound = GameObject.Find(name + "Sound").GetComponent<AudioSource>();
		tool.stars = GameObject.Find("stars").GetComponent<ParticleSystem>();
		tool.spr1 = Spot(name + "Spot1", spots[0]);
		if (spots.Length > 1) tool.spr2 = Spot(name + "Spot2", spots[1]);
		return tool;
	}

	/// <summary>The dust cleaner: a fading tool whose zone is the unit square around (0, 1).</summary>
	protected static DragAlphaDEC Duster(string action, string target)
	{
		DragAlphaDEC duster = Tool("dustCleaner", 0.6f, -1.6f, null, typeof(DragAlphaDEC)).GetComponent<DragAlphaDEC>();
		duster.minX = -0.5f;
		duster.minY = 0.5f;
		duster.maxX = 0.5f;
		duster.maxY = 1.5f;
		duster.actionName = action;
		duster.targetObject = GameObject.Find(target);
		duster.spr = GameObject.Find("dust").GetComponent<tk2dSprite>();
		duster.sound = GameObject.Find("dustSound").GetComponent<AudioSource>();
		duster.stars = GameObject.Find("stars").GetComponent<ParticleSystem>();
		return duster;
	}

	protected static tk2dSprite Spot(string name, Vector2 at)
	{
		GameObject spot = GameObject.Find(name);
		spot.transform.position = at;
		return spot.GetComponent<tk2dSprite>();
	}

	/// <summary>Runs frames, four seconds at most, until the treatment chart shows this row.</summary>
	protected static bool Shows(string row)
	{
		for (int i = 0; i < 240; i++, Host.Frame())
			if (GameObject.Find(row).GetComponent<tk2dSprite>().color.a == 1) return true;
		return false;
	}

	protected static string SpriteName(string name)
	{
		tk2dSprite sprite = GameObject.Find(name).GetComponent<tk2dSprite>();
		return sprite.Collection.spriteDefinitions[sprite.spriteId].name;
	}
}
