/*
 * Drives level 5 through the pointer as a player would. Open sets each tool on its tray point,
 * hangs its zone object under it and puts the towel's two spots in place. Every check then drags a
 * tool from its tray point and waits out the game's timed steps. PullNail's wait and tray drop
 * come between nails because the pliers carry one nail at a time.
 */
using UnityEngine;
using Xunit;

public class BearTests : GameTest
{
	static readonly Vector2 pliers = new Vector2(1.8f, -3.5f);
	/// <summary>
	/// Drop point on the tray for a pulled nail; Open moves the tray itself under this point.
	/// </summary>
	static readonly Vector2 trayStop = new Vector2(-1.697692f, -0.4100906f);

	// Level 5 with its tools on their trays and "welldone" in "Texts", as the scene holds them.
	static void Open()
	{
		Host.Load(5);
		Child("welldone", GameObject.Find("Texts"));
		Tool("injectionTool", -2, -3.5f, "injectionRect");
		Tool("hammer", -0.8f, -3.5f, "hammerRect");
		Tool("screwPlas", pliers.x, pliers.y, "plasRect");
		Tool("spoon", 0.5f, -3.5f, "syrupRect");
		GameObject tray = GameObject.Find("tray");
		tray.transform.position = new Vector3(-4.798717f, -0.08744287f, 0);
		Child("trayRect", tray);
		Rubber("towel", "postTowelDone", "PolarBear", -2, -2.4f, new Vector2(-1, 1.5f), new Vector2(1, 1.5f));
		Host.Frame();
	}

	static void PullNail(Vector2 nail)
	{
		Drag(pliers, nail);
		// Waits out the pull before the drop; the second test shows that a drag to a new nail
		// within this window leaves that nail in place.
		Host.Run(2.1f);
		Drag(pliers, trayStop);
	}

	[Fact]
	public void InjectionHammerSixNailsSyrupAndTowelTwiceSayWellDone()
	{
		Open();
		GameManager game = GameManager.Instance;
		Drag(new Vector2(-2, -3.5f), new Vector2(0.56f, 0.97f));
		Assert.True(game.binjection);
		Host.Run(3.5f);
		Assert.Null(GameObject.Find("headInjury"));
		Assert.True(Shows("injectonText"));

		// The hammer is held 1.1 seconds on the spot, against the default hold of 0.05.
		Drag(new Vector2(-0.8f, -3.5f), new Vector2(0, -0.9f), 1.1f);
		Assert.True(game.bhammerbear);
		Assert.Null(GameObject.Find("ice"));
		Assert.True(Shows("hammerText"));

		PullNail(new Vector2(-1.15f, -1.16f));
		PullNail(new Vector2(-0.5f, -1.52f));
		PullNail(new Vector2(-0.57f, 0.68f));
		PullNail(new Vector2(1, -1.67f));
		PullNail(new Vector2(0.53f, -2.27f));
		// Five nails pulled are not enough; nailDone turns true only with the sixth.
		Assert.False(game.nailDone);
		PullNail(new Vector2(-0.83f, -2.68f));
		Assert.True(game.nailDone);
		Assert.Null(GameObject.Find("nail6"));
		Assert.True(Shows("nailRemoverText"));

		Drag(new Vector2(0.5f, -3.5f), new Vector2(0.1f, -0.45f));
		Assert.True(game.bsyrup);
		Host.Run(1.6f);
		Assert.Equal(0f, GameObject.Find("soarThroat").GetComponent<tk2dSprite>().color.a);
		Assert.True(Shows("coughSyrup"));

		// The towel rubs one spot per drag; after the first spot btowelbear is still false, and
		// after the second it is true.
		Drag(new Vector2(-2, -2.4f), new Vector2(-1, 1.5f), 1);
		Host.Run(1.5f);
		Assert.False(game.btowelbear);
		Drag(new Vector2(-2, -2.4f), new Vector2(1, 1.5f), 1);
		Host.Run(1.5f);
		Assert.True(game.btowelbear);
		Assert.Equal(-4.442778f, At("dustInd").x, 3);
		Assert.True(game.isBearDone);
		Assert.True(Recorded("[sound] completionSound"));
		Assert.NotNull(GameObject.Find("welldone"));
	}

	[Fact]
	public void PliersTakeOneNailAtATimeUntilTheTrayHasItAndTheTowelCountsOncePerSpot()
	{
		Open();
		Drag(pliers, new Vector2(-1.15f, -1.16f));
		Drag(pliers, new Vector2(-0.5f, -1.52f));
		Assert.NotNull(GameObject.Find("nail2"));
		Host.Run(2.1f);
		Drag(pliers, trayStop);
		Assert.True(Recorded("[sound] traySound"));
		Drag(pliers, new Vector2(-0.5f, -1.52f));
		Assert.Null(GameObject.Find("nail2"));

		Drag(new Vector2(-2, -2.4f), new Vector2(-1, 1.5f), 3);
		Host.Run(1.5f);
		Assert.Equal(1, GameManager.Instance.towelCount);
		Assert.False(GameManager.Instance.btowelbear);
		Assert.Equal(-4.442778f, At("dustInd").x, 3);
	}
}
