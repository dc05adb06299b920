/*
 * Plays through the penguin treatment level (level 4). Each tool is dragged from its tray spot
 * onto its target, and the test checks the GameManager flag it sets, the text row it reveals and
 * the timed effects that follow. Open places the tools and runs one frame before any drag, and
 * every test calls it first. The main test ends when the cream step sets ispenguineDone and the
 * completion sound and well-done object appear. Two more tests cover the dryer and dust rubbers,
 * and the tissue zone's timed reset, which also runs in the seal level.
 */
using UnityEngine;
using Xunit;

public class PenguinTests : GameTest
{
	// Level 4 with its tools on their trays, as the scene holds them.
	static void Open()
	{
		Host.Load(4);
		Tool("thermoMeter", -2, -3.5f, "thermoMeterrect");
		Tool("medicine", -0.8f, -3.5f);
		Tool("eyeDropper", 0.561668f, -3.559362f, "eyeDropperrect");
		Tool("tissue", 1.8f, -3.5f, "tissuerect");
		Tool("heartfiller", -2, -2.4f, "heartfillerrect");
		Tool("antiSeptic", -0.8f, -2.6f, "antiSepticrect");
		Tool("bandage", 0.4f, -2.6f);
		// One frame after placing lets the tools start before the first drag.
		Host.Frame();
	}

	[Fact]
	public void EveryStepSetsItsFlagShowsItsRowAndAllTogetherSayWellDone()
	{
		Open();
		GameManager game = GameManager.Instance;
		// The thermometer drop sets its flag at once, but its text row shows only after about a
		// second.
		Drag(new Vector2(-2, -3.5f), new Vector2(0.45f, -0.75f));
		Assert.True(game.bthermoMeter);
		Host.Run(1.1f);
		Assert.True(Shows("thermometertext"));

		Drag(new Vector2(-0.8f, -3.5f), new Vector2(0.3f, -0.35f));
		Assert.True(game.bmedicine);
		// Medicine's effect finishes within 2.1 s, and the head redness object is then removed.
		Host.Run(2.1f);
		Assert.Null(GameObject.Find("headRedness"));
		Assert.True(Shows("medtext"));

		Drag(new Vector2(0.561668f, -3.559362f), new Vector2(0.9f, 0.05f));
		// The first eye-dropper drop at (0.9, 0.05) leaves beyeRedness false. Only the second, at
		// (-0.25, 0), sets it and fades the left eye redness to alpha 0.
		Host.Run(2.6f);
		Assert.False(game.beyeRedness);
		Drag(new Vector2(0.561668f, -3.559362f), new Vector2(-0.25f, 0));
		Host.Run(2.6f);
		Assert.True(game.beyeRedness);
		Assert.Equal(0f, GameObject.Find("p_leftEyeRedness").GetComponent<tk2dSprite>().color.a);
		Assert.True(Shows("eyedroppertext"));

		Drag(new Vector2(1.8f, -3.5f), new Vector2(0.55f, -0.35f));
		Assert.True(game.bfluCleaner);
		Assert.True(Shows("tissuetext"));

		Drag(new Vector2(-2, -2.4f), new Vector2(0.66f, -1.37f));
		Assert.True(game.bheartFiller);
		// After 5.5 s the drip text shows and the heart indicator is back at x -4.442778, the same
		// resting x the tissue indicator returns to in ToolTests.
		Host.Run(5.5f);
		Assert.True(Shows("driptext"));
		Assert.Equal(-4.442778f, At("heartInd").x, 3);

		// Three antiseptic drops, one per pimple. pimple2 is removed at once, but the done flag
		// waits for the 7.1 s run.
		foreach (Vector2 pimple in new[] { new Vector2(-1.29f, -0.64f), new Vector2(-0.29f, -1.7f), new Vector2(0.56f, -2.06f) })
			Drag(new Vector2(-0.8f, -2.6f), pimple);
		Assert.Null(GameObject.Find("pimple2"));
		Host.Run(7.1f);
		Assert.True(game.bantisepticDone);
		Assert.True(Shows("antiseptictext"));
		// One more drop on the first pimple after completion; the checks that follow must still
		// hold after it.
		Drag(new Vector2(-0.8f, -2.6f), new Vector2(-1.29f, -0.64f));

		Drag(new Vector2(0.4f, -2.6f), new Vector2(-1.3f, -0.42f));
		Assert.True(game.bbandage);
		Host.Run(0.1f);
		// A thumbnail is tapped after the 0.1 s run, and its matching item sprite goes on the
		// dummy bandage: thumbnail 3 gives sc2_itm_bandage3.
		Tap(At("sc2_thmb_bandage3"));
		Assert.Equal("sc2_itm_bandage3", SpriteName("dummyBandage"));
		Assert.True(Shows("bandagetext"));

		// ispenguineDone is still false after every step but the cream, so in this test the cream
		// drop is what completes the level.
		Assert.False(game.ispenguineDone);
		// Rubber sets up creamDrop to send postCreamAction to Penguine, and the Drag that follows
		// lasts 1 s.
		Rubber("creamDrop", "postCreamAction", "Penguine", 1.8f, -2.6f, new Vector2(0.5f, 1.2f));
		Drag(new Vector2(1.8f, -2.6f), new Vector2(0.5f, 1.2f), 1);
		Assert.True(game.bcream);
		Host.Run(0.6f);
		Assert.Equal(-4.442778f, At("creamInd").x, 3);
		Assert.True(Shows("creamtext"));
		Assert.True(game.ispenguineDone);
		Assert.True(Recorded("[sound] completionSound"));
		Assert.NotNull(GameObject.Find("welldone"));
	}

	[Fact]
	public void DryerAndDustCleanerSendTheirActionsToActionHandler()
	{
		Open();
		// Both rubbing tools target Penguine. The dryer drop sets bdryerDone, plays smoke and
		// shows its text.
		Rubber("dryer", "defrostDone", "Penguine", 1.8f, -2.6f, new Vector2(-0.5f, 1.2f));
		Duster("dustremoval", "Penguine");
		Drag(new Vector2(1.8f, -2.6f), new Vector2(-0.5f, 1.2f), 1);
		Assert.True(GameManager.Instance.bdryerDone);
		Assert.True(Recorded("[particles] smoke"));
		Assert.True(Shows("dryertext"));
		// Rubbing the dust zone from (0.6, -1.6) up to (0, 1) over 3.5 s sets bdust.
		Drag(new Vector2(0.6f, -1.6f), new Vector2(0, 1), 3.5f);
		Assert.True(GameManager.Instance.bdust);
		Assert.True(Shows("toweltext"));
	}

	[Fact]
	public void TheTissueZoneWorksAgainOnceTheFluComesBackAfterTenSeconds()
	{
		Open();
		Drag(new Vector2(1.8f, -3.5f), new Vector2(0.55f, -0.35f));
		Host.Run(2.5f);
		// The first tissue drop fades the flu to alpha 0 within 2.5 s.
		Assert.Equal(0f, GameObject.Find("flue").GetComponent<tk2dSprite>().color.a);
		Drag(new Vector2(1.8f, -3.5f), new Vector2(0.55f, -0.35f));
		// A second drop while the flu is gone has no effect, and the tissue goes back to its tray
		// x of 1.8.
		Assert.Equal(1.8f, At("tissue").x, 3);
		// Ten seconds after clearing, the flu is back at alpha 1 and bfluCleaner is reset, so the
		// zone accepts the tissue again.
		Host.Run(10);
		Assert.False(GameManager.Instance.bfluCleaner);
		Assert.Equal(1f, GameObject.Find("flue").GetComponent<tk2dSprite>().color.a);
		Drag(new Vector2(1.8f, -3.5f), new Vector2(0.55f, -0.35f));
		Assert.True(GameManager.Instance.bfluCleaner);

		Host.Load(6);
		Tool("tissue", 1.8f, -3.5f, "tissuerect");
		Host.Frame();
		Drag(new Vector2(1.8f, -3.5f), new Vector2(-1, -0.25f));
		Assert.True(GameManager.Instance.bfluCleanerSeal);
		// In the seal level the reset takes longer: the flag is false again after 16.5 s. The next
		// drop, picked up at a different point than the tray spot set at load, sets it again.
		Host.Run(16.5f);
		Assert.False(GameManager.Instance.bfluCleanerSeal);
		Drag(new Vector2(1.301668f, -3.559362f), new Vector2(-1, -0.25f));
		Assert.True(GameManager.Instance.bfluCleanerSeal);
	}
}
