/*
 * Holds only const strings, grouped as dialog item identifiers, store product IDs, analytics event
 * names and keys for lock state. Callers read them as AppConstants members without any instance,
 * even though the class derives from MonoBehaviour. Because they are const, their values are
 * compiled into each call site, so a change takes effect only where the using code is rebuilt.
 * Each string is matched exactly elsewhere, so altering a value, including its case, breaks any
 * lookup or stored data that uses the old one.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour {

	/// <summary>
	/// Dialog item identifiers are lowercase except "Stickers", whose capital S must be kept
	/// wherever it is compared.
	/// </summary>
	public const string DIALOG_ITEM_FLAVOR = "flavor";
	public const string DIALOG_ITEM_ADDON = "addon";
	public const string DIALOG_ITEM_CANDY = "candy";
	public const string DIALOG_ITEM_SIDEORDER = "sideorder";
	public const string DIALOG_ITEM_TOPPING = "topping";
	public const string DIALOG_ITEM_VEGETABLE = "vegetable";
	public const string DIALOG_ITEM_SAUCE = "sauce";
	public const string DIALOG_ITEM_ = "sauce";
	public const string DIALOG_ITEM_BANDAGE = "bandages";
	public const string DIALOG_ITEM_STICKERS = "Stickers";
	public const string RATING_DIALOG = "rating_dialog";

	public const string KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	/// <summary>
	/// A key name for recording whether this is the first run.
	/// </summary>
	public const string IS_FIRST_TIME = "isFirstTime";

	/// <summary>
	/// The text posted when sharing; the \n puts the store link on its own line.
	/// </summary>
	public const string FACEBOOK_TEXT = "Hi Friends !  I am playing this new “Cute Pet Penguin Rescue”  is a free penguins game, where pet penguin “Alvin” and his friends “Max” & “Mr. Big” have injured there selves and now they are waiting for a rescue doctor to approach them. Download now and rescue the arctic animals.!!\nhttps://play.google.com/store/apps/details?id=com.example.arcticfiasco";

	// IAP STRINGS

	public const string STORE_UNLOCK_ALL = "apf_unlock_all";
	/// <summary>
	/// Store product IDs share the apf_unlock_ prefix and must match the product IDs set up in the
	/// store.
	/// </summary>
	public const string STORE_UNLOCK_IGLOO = "apf_unlock_igloo";
	public const string STORE_UNLOCK_BEAR = "apf_unlock_bear";
	public const string STORE_UNLOCK_STICKERS = "apf_unlock_stickers";
	public const string STORE_UNLOCK_BANDAGES = "apf_unlock_bandages";

	// eVENT LOG
	public const string FLURRY_STORE="Store";
	/// <summary>
	/// Analytics event names are human-readable labels with spaces, unlike the other groups.
	/// </summary>
	public const string FLURRY_UNLOCK_ALL="All Unlock";
	public const string FLURRY_UNLOCK_IGLOO="Unlock Igloo";
	public const string FLURRY_UNLOCK_BEAR="Unlock Bear";
	public const string FLURRY_UNLOCK_STICKERS="Unlock Stickers";
	public const string FLURRY_UNLOCK_BANDAGES="Unlock Bandages";
	public const string FLURRY_MOREFUN="MoreFun";
	public const string FLURRY_CAPTURE="Capture";
	public const string FLURRY_REPLAY="Replay";
	public const string FLURRY_FACEBOOK="facebook";
	public const string FLURRY_FACEBOOK_PAGE_LIKE="Zalvozo Page Like";
	public const string FLURRY_HOME="home";
	public const string FLURRY_PALLETE="pallete";
	public const string FLURRY_RESET="Reset";

	
	
	/// <summary>
	/// Keys for whether each item is still locked; every value equals its constant name.
	/// </summary>
	public const string CHECK_IGLOO_LOCKED = "CHECK_IGLOO_LOCKED";
	public const string CHECK_BEAR_LOCKED = "CHECK_BEAR_LOCKED";
	/// <summary>
	/// Its value is the common prefix of the fifteen numbered bandage keys below.
	/// </summary>
	public const string CHECK_BANDAGE_LOCKED = "CHECK_BANDAGE_";
	public const string CHECK_BANDAGE_1_LOCKED = "CHECK_BANDAGE_1_LOCKED";
	public const string CHECK_BANDAGE_2_LOCKED = "CHECK_BANDAGE_2_LOCKED";
	public const string CHECK_BANDAGE_3_LOCKED = "CHECK_BANDAGE_3_LOCKED";
	public const string CHECK_BANDAGE_4_LOCKED = "CHECK_BANDAGE_4_LOCKED";
	public const string CHECK_BANDAGE_5_LOCKED = "CHECK_BANDAGE_5_LOCKED";
	public const string CHECK_BANDAGE_6_LOCKED = "CHECK_BANDAGE_6_LOCKED";
	public const string CHECK_BANDAGE_7_LOCKED = "CHECK_BANDAGE_7_LOCKED";
	public const string CHECK_BANDAGE_8_LOCKED = "CHECK_BANDAGE_8_LOCKED";
	public const string CHECK_BANDAGE_9_LOCKED = "CHECK_BANDAGE_9_LOCKED";
	public const string CHECK_BANDAGE_10_LOCKED = "CHECK_BANDAGE_10_LOCKED";
	public const string CHECK_BANDAGE_11_LOCKED = "CHECK_BANDAGE_11_LOCKED";
	public const string CHECK_BANDAGE_12_LOCKED = "CHECK_BANDAGE_12_LOCKED";
	public const string CHECK_BANDAGE_13_LOCKED = "CHECK_BANDAGE_13_LOCKED";
	public const string CHECK_BANDAGE_14_LOCKED = "CHECK_BANDAGE_14_LOCKED";
	public const string CHECK_BANDAGE_15_LOCKED = "CHECK_BANDAGE_15_LOCKED";
}
