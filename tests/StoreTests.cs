/*
 * Exercises the store level (level 8): the scrolling item list, the billing requests a tap or
 * button sends, restoring earlier purchases from the inventory query, and the three ways back.
 * OpenFrom writes i_SceneNo before loading, because the store uses it to choose where back leads
 * and to play its music only when opened from the menu. GoogleIAB.MarkPaid decides whether a later
 * purchase succeeds.
 */
using UnityEngine;
using Xunit;

public class StoreTests : GameTest
{
	static GameObject OpenFrom(int level)
	{
		GameManager.Instance.i_SceneNo = level;
		Host.Load(8);
		Host.Frame();
		return GameObject.Find("Content");
	}

	[Fact]
	public void StoreBuildsItsListPlaysMusicFromTheMenuAndATappedItemBuysOnlyWhatIsPaid()
	{
		GameObject content = OpenFrom(1);
		// The list holds five items and its scrollable content length is 7.
		Assert.Equal(5, content.transform.childCount);
		Assert.Equal("storeItem3", SpriteName("storeItem3"));
		Assert.NotNull(GameObject.Find("storeItem5").GetComponent<SSButton>());
		Assert.Equal(7f, GameObject.Find("StoreList").GetComponent<tk2dUIScrollableArea>().ContentLength);
		Assert.True(Recorded("[sound] StoreSound"));
		Assert.True(Recorded("[native] showLeadBoltInterstitial()"));

		string[] products = { "apf_unlock_all", "apf_unlock_igloo", "apf_unlock_bear", "apf_unlock_stickers", "apf_unlock_bandages" };
		Tap(At("storeItem1"));
		Assert.True(Recorded("[billing] purchaseProduct apf_unlock_all"));
		Assert.True(Recorded("[native] logFlurryEvent(All Unlock)"));
		Host.Frame();
		// An unpaid purchase fails on the next frame and sets none of the five product flags.
		Assert.True(Recorded("**** purchaseFailedEvent: unpaid: apf_unlock_all"));
		Assert.DoesNotContain(products, PlayerPrefsX.GetBool);

		GoogleIAB.MarkPaid(AppConstants.STORE_UNLOCK_ALL);
		content.SendMessage("Buy_All_ButtonClick");
		// Even once paid, the flag is written only on the following frame, and buying all sets
		// every product flag.
		Assert.False(PlayerPrefsX.GetBool(AppConstants.STORE_UNLOCK_ALL));
		Host.Frame();
		Assert.All(products, product => Assert.True(PlayerPrefsX.GetBool(product)));
	}

	[Fact]
	public void AProductBoughtBeforeIsRestoredFromTheInventory()
	{
		GoogleIAB.MarkPaid(AppConstants.STORE_UNLOCK_STICKERS);
		OpenFrom(2);
		Host.Run(0.1f);
		// Opening from level 2 queries all five products and restores only the one marked paid. No
		// store music plays, since the player did not come from the menu.
		Assert.True(Recorded("[billing] queryInventory apf_unlock_all, apf_unlock_igloo, apf_unlock_bear, apf_unlock_stickers, apf_unlock_bandages"));
		Assert.True(PlayerPrefsX.GetBool(AppConstants.STORE_UNLOCK_STICKERS));
		Assert.False(PlayerPrefsX.GetBool(AppConstants.STORE_UNLOCK_BANDAGES));
		Assert.False(Recorded("[sound] StoreSound"));
	}

	[Fact]
	public void BackCrossAndTheBackKeyReturnToTheLevelThePlayerCameFrom()
	{
		OpenFrom(2).SendMessage("backButton");
		Host.Frame();
		Assert.True(Recorded("[level] 2"));

		Host.Events.Clear();
		OpenFrom(4);
		GameObject.Find("StoreSound").SendMessage("CrossButtonUp");
		Host.Frame();
		Assert.True(Recorded("[level] 4"));

		Host.Events.Clear();
		OpenFrom(1);
		// Escape in the store returns to the menu and raises no exit alert, unlike Escape in the
		// menu itself.
		Host.Key(KeyCode.Escape, true);
		Host.Run(0.1f);
		Assert.True(Recorded("[level] 1"));
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("[native] showAlert"));
	}
}
