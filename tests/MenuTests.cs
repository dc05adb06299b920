/*
 * Drives the main menu scene (level 1) through the test host: the intro timeline, the rate-us
 * dialog gated by the stored launch count, the menu buttons, the back key's exit alert and the
 * background music object that must outlive level loads. Each test loads a level, advances time
 * with Run or single frames, then checks the host's event log and object positions. SendMessage
 * stands in for button presses, so the handler method names it uses must stay exactly as written.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroRunsThroughItsCallbacksToThePenguinStandAndTitleAndShowsRateUsOnTheSixthLaunch()
	{
		GameManager.Instance.EnableRateUs = true;
		PlayerPrefs.SetInt("rating_dialog", 6);
		Host.Load(1);
		// At 2.2 s the water sound and splash have started but the penguin is not yet there. After
		// 1.5 s more the splash and the second penguin object are gone and all five penguin parts
		// exist. Each window brackets one intro callback.
		Host.Run(2.2f);
		Assert.True(Recorded("[sound] watersound"));
		Assert.True(Recorded("[animation] WaterSplash"));
		Assert.Null(GameObject.Find("Panguin"));
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("WaterSplash"));
		Assert.Null(GameObject.Find("PanguinSecond"));
		foreach (string part in new[] { "CapFlower", "FlipFlap", "Beak", "Panguin", "Scarf" })
			Assert.NotNull(GameObject.Find(part));
		Assert.Equal(-1.545861f, At("BtnStand").x, 3);
		Assert.Equal(2.200702f, At("title").y, 3);
		// A stored count of 6 shows the rating dialog, seen as its y moving off the resting value
		// of 0 that the next test checks for.
		Assert.Equal(0.607101f, At("RatingDialog").y, 3);
	}

	[Fact]
	public void RateUsWaitsForAMultipleOfSixAndShowsOncePerMenuRequest()
	{
		GameManager.Instance.EnableRateUs = true;
		PlayerPrefs.SetInt("rating_dialog", 5);
		Host.Load(1);
		Host.Run(1.5f);
		// With a count of 5 the dialog stays at y 0, and a second menu load in the same test with
		// 12 also leaves it at 0.
		Assert.Equal(0f, At("RatingDialog").y);
		PlayerPrefs.SetInt("rating_dialog", 12);
		Host.Load(1);
		Host.Run(1.5f);
		Assert.Equal(0f, At("RatingDialog").y);
	}

	[Fact]
	public void ButtonsLoadPlayAndStoreAskForMoreFunAndBackQuitsAfterTheAlert()
	{
		Host.Load(1);
		Host.Frame();
		// BtnPlayPressed plays the button sound and requests level 2 by the next frame.
		GameObject.Find("MainMenuObject").SendMessage("BtnPlayPressed");
		Host.Frame();
		Assert.True(Recorded("[sound] btnSound"));
		Assert.True(Recorded("[level] 2"));

		Host.Load(1);
		Host.Frame();
		// SendMessage matches the method name exactly, trailing s included; a different spelling
		// reaches no handler.
		GameObject.Find("MainMenuObject").SendMessage("BtnStorePresseds");
		Host.Frame();
		Assert.True(Recorded("[level] 8"));
		Assert.True(Recorded("[native] logFlurryEvent(Store)"));

		Host.Load(1);
		Host.Frame();
		GameObject.Find("MainMenuObject").SendMessage("BtnFunPressed");
		// These are checked without running a frame, so both entries are recorded inside the
		// SendMessage call itself.
		Assert.True(Recorded("[native] loadMoreFun()"));
		Assert.True(Recorded("[native] logFlurryEvent(MoreFun)"));

		// Escape is held down for every frame that follows.
		Host.Key(KeyCode.Escape, true);
		Host.Frame();
		Assert.True(Recorded("[native] showAlert(exitGame, MainMenuObject, Are you sure you want to exit ?)"));
		// The alert only asks; quitting waits for its exitGame callback.
		Assert.False(Recorded("[quit]"));
		Host.Run(0.1f);
		// Holding Escape through 0.1 s of frames still raises a single alert, and the callback
		// then logs its message and quits.
		Assert.Single(Host.Events, e => e.StartsWith("[native] showAlert"));
		Assert.True(Recorded("inside the exitGame"));
		Assert.True(Recorded("[quit]"));
	}

	[Fact]
	public void MusicSurvivesLevelLoadsASecondCopyRemovesItselfAndGoingHomeHandsOver()
	{
		Host.Load(1);
		Host.Frame();
		GameObject music = GameObject.Find("bgsound");
		GameObject.Find("MainMenuObject").SendMessage("BtnPlayPressed");
		// After a level 2 request the same bgsound object and controller instance remain, and
		// level 4 keeps it too, so the music is carried across loads.
		Host.Run(0.1f);
		Assert.Same(music, GameObject.Find("bgsound"));
		Assert.Same(music, BgSoundController.Instance.gameObject);

		Host.Load(4);
		Host.Frame();
		Assert.Same(music, GameObject.Find("bgsound"));
		GameObject.Find("Penguine").SendMessage("finalSceneBtnAction", 103);
		Host.Frame();
		Assert.True(Recorded("[level] 1"));
		// Going home from the final scene destroys the carried music object (Unity's bool test is
		// false once destroyed), and a new controller instance takes its place.
		Assert.False(music);
		Assert.NotSame(music, BgSoundController.Instance.gameObject);
		Assert.True(BgSoundController.Instance);
	}
}
