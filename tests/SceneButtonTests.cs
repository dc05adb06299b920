/*
 * Checks the button handlers of the four treatment levels (4 Penguine, 5 PolarBear, 6 Seal, 7
 * Igloo), reached by SendMessage. btnFunction numbers slide tool panels or raise the final scene,
 * and finalSceneBtnAction 101, 102 and 103 open stickers, replay and go home. A running panel
 * slide blocks further clicks until it finishes.
 */
using UnityEngine;
using Xunit;

public class SceneButtonTests : GameTest
{
	[Fact]
	public void PanelsSlideFinalSceneOpensAndItsButtonsOpenStickersReplayAndGoHome()
	{
		Host.Load(4);
		Host.Frame();
		GameObject penguin = GameObject.Find("Penguine");
		penguin.SendMessage("btnFunction", 2);
		// Button 2 slides tool1 out to the left and brings tool2 in within 0.6 s. Button 4 then
		// moves tool1 further off.
		Host.Run(0.6f);
		Assert.Equal(-0.51113987f, At("tool1").x, 3);
		Assert.Equal(6.007062f, At("tool2").x, 3);
		penguin.SendMessage("btnFunction", 4);
		Host.Run(0.6f);
		Assert.Equal(-7.13106f, At("tool1").x, 3);

		// Button 10 raises the final scene over 2.1 s and removes the tb and fscene objects.
		penguin.SendMessage("btnFunction", 10);
		Host.Run(2.1f);
		Assert.Equal(3.081883f, At("finalScene").y, 3);
		Assert.Null(GameObject.Find("tb"));
		Assert.Null(GameObject.Find("fscene"));

		penguin.SendMessage("finalSceneBtnAction", 101);
		Host.Frame();
		Assert.True(Recorded("[sound] btnSound"));
		Assert.NotNull(GameObject.Find("sc5_thmb_sticker15"));

		// In the penguin level, 102 shows the exit alert and then loads level 2, the selection
		// screen.
		penguin.SendMessage("finalSceneBtnAction", 102);
		Host.Frame();
		Assert.True(Recorded("[native] showAlert(exitGame, Penguine, Are you sure you want to exit ?)"));
		Assert.True(Recorded("[level] 2"));

		Host.Load(5);
		Host.Frame();
		GameObject.Find("PolarBear").SendMessage("btnFunction", 10);
		Host.Run(2.1f);
		Assert.Equal(3.081883f, At("finalScene").y, 3);
		GameObject.Find("PolarBear").SendMessage("finalSceneBtnAction", 103);
		Host.Frame();
		Assert.True(Recorded("[level] 1"));

		// Clearing the log makes each later level check depend only on that level's own button.
		Host.Events.Clear();
		Host.Load(6);
		Host.Frame();
		// In the seal level, button 11 goes straight to level 2.
		GameObject.Find("Seal").SendMessage("btnFunction", 11);
		Host.Frame();
		Assert.True(Recorded("[level] 2"));

		Host.Events.Clear();
		Host.Load(7);
		Host.Frame();
		GameObject.Find("Igloo").SendMessage("finalSceneBtnAction", 102);
		// The igloo's 102 raises no exit alert, and its level request appears only after a frame.
		Assert.False(Recorded("[native] showAlert(exitGame, Igloo, Are you sure you want to exit ?)"));
		Host.Frame();
		Assert.True(Recorded("[level] 2"));
	}

	[Fact]
	public void PenguinPanelIgnoresClicksUntilItsSlideEnds()
	{
		Host.Load(4);
		Host.Frame();
		GameObject penguin = GameObject.Find("Penguine");
		penguin.SendMessage("btnFunction", 2);
		Host.Run(0.2f);
		// Button 3, sent 0.2 s into button 2's 0.6 s slide, is dropped, so tool3 stays at x 0. The
		// same button sent after the slide moves it to 6.007062.
		penguin.SendMessage("btnFunction", 3);
		Host.Run(0.6f);
		Assert.Equal(0f, At("tool3").x);
		penguin.SendMessage("btnFunction", 3);
		Host.Run(0.6f);
		Assert.Equal(6.007062f, At("tool3").x, 3);
	}
}
