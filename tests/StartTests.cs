/*
 * Runs the splash level (level 0), which counts launches in rating_dialog, animates the helicopter
 * and requests the menu after six seconds. On a first launch it also writes isFirstTime and the
 * three unlock flags as false.
 */
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void SplashCountsTheLaunchFliesTheHelicopterInAndLoadsTheMenuAfterSixSeconds()
	{
		Host.Load(0);
		Host.Run(2.05f);
		Assert.Equal(-1.169773f, At("Helicoptor").x, 3);
		Host.Run(0.75f);
		Assert.InRange(At("Helicoptor").y, 0.3f, 1.378764f);
		Host.Run(3.2f);
		// After 2.05 + 0.75 + 3.2 = 6.0 s the menu has still not been requested; one more frame
		// requests it.
		Assert.False(Recorded("[level] 1"));
		Host.Frame();
		Assert.True(Recorded("[level] 1"));
		Assert.True(Recorded("[heyzap] start YOUR_HEYZAP_PUBLISHER_ID"));
		Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
		Assert.True(PlayerPrefsX.GetBool("isFirstTime"));
		foreach (string flag in new[] { "apf_unlock_all", "apf_unlock_igloo", "apf_unlock_bear" })
			Assert.True(PlayerPrefs.HasKey(flag) && !PlayerPrefsX.GetBool(flag));
	}

	[Fact]
	public void ALaterLaunchCountsAgainAndLeavesTheUnlockFlags()
	{
		Host.Load(0);
		Host.Frame();
		Utils.unlockbear();
		Host.Load(0);
		Host.Frame();
		// The second launch raises the count to 2 and keeps the bear unlock made between the two
		// launches.
		Assert.Equal(2, PlayerPrefs.GetInt("rating_dialog"));
		Assert.True(PlayerPrefsX.GetBool("apf_unlock_bear"));
	}
}
