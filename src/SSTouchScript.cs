/*
 * Runs the store screen. Start shows an interstitial, and each buy method asks Google Play billing
 * to purchase one product and logs an analytics event. OnEnable initialises billing and subscribes
 * to the static billing events, and OnDisable removes the same handlers. Once billing is
 * supported, the script queries inventory; both the inventory result and each successful purchase
 * map product ids to Utils unlock calls. tk2dUIDemo5Controller adds this script to "Content" at
 * runtime, and its buttons reach the buy methods by name through SendMessage.
 */
using UnityEngine;
using System.Linq;

public class SSTouchScript : MonoBehaviour {

	private GameObject bgSoundObject;
	private float speed = 10.0f;
	private bool isDragble = true;
	void Start()
	{
		// Sets both ice particle objects to sorting order 15; Splash sets them to 9.
		GameObject.Find ("IceOneParticle").renderer.sortingOrder = 15;
		GameObject.Find ("IceTwoParticle").renderer.sortingOrder = 15;
		Debug.Log("Store Touch script ..!");
		GameManager.Instance.loadADObj ();
		GameManager.Instance.obj.Call ("showLeadBoltInterstitial");

	}

	public void backButton()
	{
		Debug.Log ("Back button called ..! ");
		// Returns to the scene number held in GameManager.Instance.i_SceneNo.
		Application.LoadLevel(GameManager.Instance.i_SceneNo);
		
	}
	
	/// <summary>
	/// The id used by each buy method must match an id checked in purchaseSucceededEvent, or a
	/// completed purchase unlocks nothing.
	/// </summary>
	public void Buy_All_ButtonClick()
	{
		GoogleIAB.purchaseProduct ("apf_unlock_all");
		GameManager.Instance.obj.Call ("logFlurryEvent","All Unlock");
	}

	public void buyIglooScene()
	{
		GoogleIAB.purchaseProduct("apf_unlock_igloo");
		GameManager.Instance.obj.Call ("logFlurryEvent","Unlock Igloo");
	}

	public void buyStickers()
	{
		GoogleIAB.purchaseProduct("apf_unlock_stickers");
		GameManager.Instance.obj.Call ("logFlurryEvent","Unlock Stickers");
	}

	public void buyBandages()
	{
		GoogleIAB.purchaseProduct("apf_unlock_bandages");
		GameManager.Instance.obj.Call ("logFlurryEvent","Unlock Bandages");
	}

	public void buyBearScene()
	{
		GoogleIAB.purchaseProduct("apf_unlock_bear");
		GameManager.Instance.obj.Call ("logFlurryEvent","Unlock Bear");
	}
	
	
	/// <summary>
	/// Each += here is paired with a -= in OnDisable, so a disabled or destroyed store leaves no
	/// handlers on the static events.
	/// </summary>
	void OnEnable()
	{
		Debug.Log("OnEnable called..!");
		GoogleIAB.init( "YOUR_GOOGLE_PLAY_LICENSE_KEY");

		// Listen to all events for illustration purposes
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	
	void OnDisable()
	{
		// Remove all event handlers
		Debug.Log("OnDisable called..!");
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	
	/// <summary>
	/// The query returns owned purchases to queryInventorySucceededEvent.
	/// </summary>
	void billingSupportedEvent()
	{
		Debug.Log("**** billingSupportedEvent******");
		// Restores what was bought before: queryInventorySucceededEvent unlocks each owned product.
		GoogleIAB.queryInventory(new string[] { AppConstants.STORE_UNLOCK_ALL, AppConstants.STORE_UNLOCK_IGLOO, AppConstants.STORE_UNLOCK_BEAR, AppConstants.STORE_UNLOCK_STICKERS, AppConstants.STORE_UNLOCK_BANDAGES });
	}
	
	
	/// <summary>
	/// Only logs; the buy buttons stay in place and purchases are still attempted.
	/// </summary>
	void billingNotSupportedEvent( string error )
	{
		Debug.Log("**** billingNotSupportedEvent**** " + error);
	}
	
	
	void queryInventorySucceededEvent( System.Collections.Generic.List<GooglePurchase> purchases, System.Collections.Generic.List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "**** queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		// Each owned product unlocks its content; ids not listed fall through unhandled. Owning
		// both the all-unlock and a single item just unlocks twice.
		for (int i = 0; i < purchases.Count; i++) {
				Debug.Log("Purchase name-->" + purchases[i].productId);
				if(purchases[i].productId.Equals("apf_unlock_all"))
				{
					Utils.unlockAll();
				}
				else if(purchases[i].productId.Equals("apf_unlock_bear"))
				{
					Utils.unlockbear();
				}
				else if(purchases[i].productId.Equals("apf_unlock_igloo"))
				{
					Utils.unlockigloo();
				}
				else if(purchases[i].productId.Equals("apf_unlock_stickers"))
				{
					Utils.unlockstickers();
				}
				else if(purchases[i].productId.Equals("apf_unlock_bandages"))
				{
					Utils.unlockbandages();
				}
			GoogleIAB.consumeProduct("android.test.purchased");
		}
	}
	
	
	/// <summary>
	/// Only logs, so earlier purchases are not restored this session.
	/// </summary>
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log("**** queryInventoryFailedEvent: " + error);
	}
	
	
	/// <summary>
	/// Only logs; unlocking happens in purchaseSucceededEvent.
	/// </summary>
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log("**** purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
	}
	
	
	/// <summary>
	/// Uses the same id-to-unlock mapping as queryInventorySucceededEvent, in a different order; an
	/// unknown id does nothing.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if(purchase.productId.Equals("apf_unlock_all"))
		{
			Utils.unlockAll();
		}
		else if(purchase.productId.Equals("apf_unlock_bandages"))
		{
			Utils.unlockbandages();
		}
		else if(purchase.productId.Equals("apf_unlock_stickers"))
		{
			Utils.unlockstickers();
		}
		else if(purchase.productId.Equals("apf_unlock_igloo"))
		{
			Utils.unlockigloo();
		}
		else if(purchase.productId.Equals("apf_unlock_bear"))
		{
			Utils.unlockbear();
		}
	}
	
	
	/// <summary>
	/// Only logs; nothing is unlocked.
	/// </summary>
	void purchaseFailedEvent( string error )
	{
		Debug.Log("**** purchaseFailedEvent: " + error);
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("**** consumePurchaseSucceededEvent: " + purchase);
	}
	
	
	/// <summary>
	/// Only logs the failed consume.
	/// </summary>
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log("**** consumePurchaseFailedEvent: " + error);
	}
}
