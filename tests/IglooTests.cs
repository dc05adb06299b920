/*
 * Plays level 7 by drags. Open gives the ice cube a Drag script, puts the spade and the spade
 * container's zone in place, and builds three rubbing tools that each send their own action to the
 * Igloo. The first check clears every step in order; the second checks that the bin reacts only to
 * a spade that holds ice.
 */
using UnityEngine;
using Xunit;

public class IglooTests : GameTest
{
	static readonly Vector2 cubeTray = new Vector2(-1, -3.5f), spadeTray = new Vector2(1, -3.5f);
	static readonly Vector2 bin = new Vector2(-0.5764304f, -2.068395f);

	// Level 7 with its tools: the ice cube and the spade on their tray, the brushes and the dryer.
	static void Open()
	{
		Host.Load(7);
		GameObject.Find("iceCube").AddComponent<Drag>();
		Tool("spade", spadeTray.x, spadeTray.y, "spadeRect");
		Child("spadeContainerRect", GameObject.Find("spadeContainer"));
		Rubber("longBrush", "postLongBrush", "Igloo", -2, -2.6f, new Vector2(-1, 1.5f));
		Rubber("dryerIgloo", "postDryer", "Igloo", -0.8f, -2.6f, new Vector2(0, 1.5f));
		Rubber("smallBrush", "duster", "Igloo", 1.8f, -2.6f, new Vector2(1, 1.5f));
		Host.Frame();
	}

	[Fact]
	public void IceCubeInThreeCracksFourScoopsToTheBinAndTheBrushesClearTheLevel()
	{
		Open();
		GameManager game = GameManager.Instance;
		foreach (Vector2 crack in new[] { new Vector2(0.6f, -0.7f), new Vector2(-0.2f, 0), new Vector2(-0.1f, -1.4f) })
		{
			Drag(cubeTray, crack);
			Host.Run(0.6f);
			// After each crack the cube is back at its tray height.
			Assert.Equal(cubeTray.y, At("iceCube").y, 3);
		}
		Assert.Null(GameObject.Find("crack3"));
		Assert.True(game.iceCubeDone);

		foreach (Vector2 scoop in new[] { new Vector2(-0.1f, -1.4f), new Vector2(0.3f, -1.9f), new Vector2(1.2f, -1.7f), new Vector2(1.9f, -1.6f) })
		{
			Drag(spadeTray, scoop);
			Host.Run(1.1f);
			// A hold of 0 releases the spade over the bin at once.
			Drag(spadeTray, bin, 0);
			Host.Run(0.6f);
		}
		Assert.Null(GameObject.Find("iceSpade4"));
		Assert.True(game.spadeDone);

		Drag(new Vector2(-2, -2.6f), new Vector2(-1, 1.5f), 1);
		Drag(new Vector2(-0.8f, -2.6f), new Vector2(0, 1.5f), 1);
		Assert.True(game.longbrushDone && game.dryerDone);
		// Two of the three brushes are not enough for welldone.
		Assert.Null(GameObject.Find("welldone"));
		Drag(new Vector2(1.8f, -2.6f), new Vector2(1, 1.5f), 1);
		Assert.True(game.dusterDone);
		Host.Run(2.1f);
		Assert.True(Recorded("[sound] completionSound"));
		Assert.NotNull(GameObject.Find("welldone"));
		Assert.Null(GameObject.Find("indicators"));
		Assert.Equal(3.081883f, At("finalScene").y, 3);
	}

	[Fact]
	public void TheBinTakesOnlyALoadedSpade()
	{
		Open();
		Drag(spadeTray, new Vector2(0, 0));
		// An empty spade dropped at (0, 0) plays no pimpleSound.
		Assert.False(Recorded("[sound] pimpleSound"));
		Drag(spadeTray, new Vector2(-0.1f, -1.4f));
		Host.Run(1.1f);
		Drag(spadeTray, bin, 0);
		Assert.True(Recorded("[particles] stars"));
		Assert.NotNull(GameObject.Find("dumyIcePiece"));
	}
}
