/*
 * Opens the dressing dialogs of level 4 by setting the GameManager flags and dialog name and
 * running 0.1 seconds, then taps or drags on thumbnails by their world points. Each check covers
 * one way a dialog is left: a pick, the cross, a release elsewhere or a locked item.
 */
using UnityEngine;
using Xunit;

public class DialogTests : GameTest
{
	static GameObject bandage;

	// The bandage dialog of level 4, asked for as the treatment levels ask for it.
	static void AskForBandages()
	{
		GameManager.Instance.bbandage = false;
		bandage = GameObject.Find("bandag1");
		DressupDialogScene.itemPosition(new Vector2(0.3f, -1.2f), bandage);
		GameManager.Instance.b_IsDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "bandages";
		Host.Run(0.1f);
	}

	[Fact]
	public void BandageDialogLaysOutAndPutsThePickedBandageOnTheCutThenTheCrossCloses()
	{
		Host.Load(4);
		Host.Frame();
		// tb is hidden first so that its return after the pick can be checked.
		GameObject.Find("tb").SetActive(false);
		AskForBandages();
		Transform dialog = GameObject.Find("BandageDialog").transform;
		Assert.Equal(17, dialog.childCount);
		Assert.Equal("dlg box", SpriteName("bgDialog"));
		Assert.Equal(-2.385f, At("crossDialog").y, 3);
		// Expected thumbnail points are layout values shifted by +1.2 in x and -2 in y.
		Assert.Equal(-1.270733f + 1.2f, At("sc2_thmb_bandage8").x, 3);
		Assert.Equal(2.033227f - 2, At("sc2_thmb_bandage8").y, 3);

		Tap(At("sc2_thmb_bandage8"));
		Assert.Equal("sc2_itm_bandage8", SpriteName("bandag1"));
		// The pick changes only the item's sprite; the item keeps the x it was given.
		Assert.Equal(0.3f, At("bandag1").x, 3);
		Assert.Equal(8, GameManager.Instance.i_SelectedBandage);
		Assert.True(Recorded("[sound] mrcrySound"));
		Assert.Equal(0, dialog.childCount);
		Assert.NotNull(GameObject.Find("tb"));
		// After 1.5 seconds the dressed item is gone from the scene.
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("bandag1"));

		GameObject.Find("tb").SetActive(false);
		AskForBandages();
		Tap(At("crossDialog"));
		Assert.Equal(0, dialog.childCount);
		Assert.NotNull(GameObject.Find("tb"));
	}

	[Fact]
	public void AThumbnailReleasedOutsideDoesNothingAndALockedOneGoesToTheStore()
	{
		Host.Load(4);
		Host.Frame();
		AskForBandages();
		Host.Pointer(At("sc2_thmb_bandage1"), true);
		Host.Frame();
		// Released far from the thumbnail, so neither a pick nor a close happens.
		Host.Pointer(new Vector2(2, 3.5f), false);
		Host.Frame();
		Assert.Equal(17, GameObject.Find("BandageDialog").transform.childCount);
		Assert.NotEqual(1, GameManager.Instance.i_SelectedBandage);

		// Marks bandage 2 as locked; a tap on its thumbnail then records level 8 and leaves the
		// selection unchanged.
		PlayerPrefsX.SetBool("CHECK_BANDAGE_1_LOCKED" + 2 + "_LOCKED", true);
		Tap(At("sc2_thmb_bandage2"));
		Assert.True(Recorded("[level] 8"));
		Assert.NotEqual(2, GameManager.Instance.i_SelectedBandage);
	}

	[Fact]
	public void StickerDialogLeavesADraggableStickerAndTheCrossCloses()
	{
		Host.Load(4);
		Host.Frame();
		GameManager.Instance.isStickerDialogClicked = true;
		GameManager.Instance.s_DialogObjectName = "Stickers";
		Host.Run(0.1f);
		Transform dialog = GameObject.Find("StickerDialog").transform;
		Assert.Equal(17, dialog.childCount);
		Tap(At("sc5_thmb_sticker6"));
		Assert.Equal(0, dialog.childCount);
		Transform sticker = GameObject.Find("sc5_thmb_sticker6").transform.GetChild(0);
		tk2dSprite sprite = sticker.GetComponent<tk2dSprite>();
		Assert.Equal("sc5_itm_stickers6", sprite.Collection.spriteDefinitions[sprite.spriteId].name);
		// The sticker left behind hangs under its thumbnail object with sorting order 16.
		Assert.Equal(16, sprite.SortingOrder);
		Drag(new Vector2(0, 0), new Vector2(1, 2));
		Assert.Equal(1f, sticker.position.x, 3);
		Assert.Equal(2f, sticker.position.y, 3);

		GameManager.Instance.isStickerDialogClicked = true;
		Host.Run(0.1f);
		Tap(At("crossDialog"));
		Assert.Equal(0, dialog.childCount);
	}
}
