/*
 * Checks the two buttons of the penguin's final scene, reached by sending btnFunction with 10 to
 * the Penguine object. Capture hides the button group and writes and saves a screenshot over two
 * frames. Share uploads a PNG with a message to Facebook and logs out. Both end with the group
 * visible again.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FinalSceneTests : GameTest
{
	static GameObject penguin, buttons;

	/// <summary>Opens the penguin's final scene, as its button does; that destroys the toolbox.</summary>
	static void Open()
	{
		Host.Load(4);
		Host.Frame();
		penguin = GameObject.Find("Penguine");
		buttons = GameObject.Find("finalScene");
		penguin.SendMessage("btnFunction", 10);
		Host.Frame();
	}

	[Fact]
	public void CaptureHidesTheButtonsWritesTheScreenshotThenSavesItAndShowsThemAgain()
	{
		Open();
		penguin.SendMessage("CaptureButtonUp");
		Assert.False(buttons.activeInHierarchy);
		Assert.True(Recorded("[native] showProgressDialog(Penguine)"));
		Assert.True(Recorded("[native] logFlurryEvent(Capture)"));
		Host.Frame();
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "screenshot.png")));
		// One frame in, the PNG is on disk but not yet handed to savePhoto; that comes a frame
		// later.
		Assert.False(Recorded("[native] savePhoto(" + Application.persistentDataPath + ")"));
		Host.Frame();
		Assert.True(Recorded("[native] savePhoto(" + Application.persistentDataPath + ")"));
		Assert.True(Recorded("[native] showToast(Wallpaper personalized successfully !)"));
		Assert.True(buttons.activeInHierarchy);
	}

	[Fact]
	public void ShareLogsInUploadsThePngWithTheMessageAndLogsOut()
	{
		Open();
		penguin.SendMessage("FacebookButtonUp");
		Assert.True(Recorded("[native] isNetworkOnline(Penguine)"));
		Assert.True(Recorded("[native] logFlurryEvent(facebook)"));
		Host.Frame();
		// The expected size is that of a new screen-sized RGB24 texture, encoded to PNG in the
		// same way.
		int png = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG().Length;
		string upload = "[facebook] API POST me/photos { image: InteractiveConsole.png, " + png + " bytes; message: Hi Friends !";
		Assert.Contains(Host.Events, e => e.StartsWith(upload) && e.EndsWith("id=com.zalvozo.arcticfiasco }"));
		Assert.True(Recorded("[native] showToast(Photo posted successfully !)"));
		Assert.True(Recorded("[facebook] Logout"));
		Assert.False(FB.IsLoggedIn);
		Assert.True(buttons.activeInHierarchy);
		// The upload must be recorded before the buttons are shown again.
		Assert.True(Host.Events.FindIndex(e => e.StartsWith(upload)) < Host.Events.IndexOf("btn visible"));
	}
}
