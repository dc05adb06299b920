/*
 * Holds state shared across scenes in one lazily created instance. The class is not a component,
 * so the static object survives scene loads. Dialog scripts read s_DialogObjectName and the
 * one-shot trigger flags, and write the selected item numbers. Treatment scenes track
 * per-character progress in the b* and *Done flags, which loaddefaults clears. loadADObj must run
 * before any script uses obj, the Java object that every Android call goes through.
 */
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public class GameManager
{

    private static GameManager instance;

    public AndroidJavaClass adTest;
    public AndroidJavaObject _adTestObj;
    public AndroidJavaObject obj;
    GameObject gameSound;
    public bool EnableRateUs = true;
    public AndroidJavaObject admobADObj;
    public bool b_IsButtonPressed;
    /// <summary>
    /// Scene number read by FSCMainScript; only 4 to 7 trigger its Android calls.
    /// </summary>
    public int i_SceneNo = 1;
    public GameObject TestObject;
    

    //dialog specific
    public int i_SelectedFlavor = 1;
    public int i_SelectedShape = 2;
    public bool b_isSiderorderSelected = false;
    public bool b_isCandySelected = false;
    public bool b_isToppingSelected = false;
    public bool b_isAddonSelected = false;
    public bool b_isStickerSelected = false;
    public GameObject buttonsStickers;
    public int i_SelectedSticker;
    public bool b_isBandageSelected = false;
    public GameObject buttonsBandage;
    public int i_SelectedBandage;
    public bool b_isDressSelected = false;
    public GameObject captureScreenShot;
    public bool isdestroy = false;


   
    public int i_SelectedSideorder = 1;
    public int i_SelectedAddon = 1;
    public int i_SelectedTopping = 1;
	[HideInInspector]
    public string s_DialogObjectName = string.Empty;
	//penguine
	public bool bhammerSeal;
	public int CharacterForRescue;
	/// <summary>
	/// Chooses between the two follow-up coroutines when a bandage is applied.
	/// </summary>
	public bool bbandage;
	public bool bthermoMeter;
	public bool bmedicine;
	public bool brightEyeDrop;
	public bool bleftEyeDrop;
	public bool beyeRedness;
	public bool bfluCleaner;
	public bool bheartFiller ;
	public bool bcream;
	public bool bdust;
	public bool bantisepticDone;
	public bool bdryerDone;

	//bear

	public bool bhammerbear;
	public bool nailDone;
	public bool binjection;
	public bool bsyrup;
	public bool btowelbear;
	public int  towelCount;
	public bool bpin;

	//seal

	public bool btowelSeal;
	public bool bbandageDone;
	public bool bfluCleanerSeal;
	public bool spadeDone;
	public bool longbrushDone;
	public bool dusterDone;
	public bool dryerDone;
	public bool iceCubeDone;
	public bool adTwist;
	public bool isSealDone;
	public bool ispenguineDone;
	public bool isBearDone;

	/// <summary>
	/// Set to request the sticker dialog; StickerDialogScene.Update clears it and builds the
	/// dialog.
	/// </summary>
	public bool isStickerDialogClicked;
    public int i_SelectedCandy;
	
	public float f_MixingAlpha;
	public bool isCreamEnabled;
	public bool isSugarEnabled;
	public bool isEggOneEnabled;
	public bool isEggTwoEnabled;
	public bool isMilkEnabled;
	public bool isMixAnimEnabled;
	public bool isScoopOneDone;    
	public bool isScoopTwoDone;
	public bool enteredFlagFirst;
	public bool enteredFlagSecond;
	public GameObject AnimMixing;
	public GameObject Mixture;
	public GameObject Blender;
	public GameObject CreamOnShlf;
	public GameObject EggOneOnShlf;
	public GameObject EggTwoOnShlf;
	public GameObject SugarOnShlf;
	public GameObject MilkOnshlf;
	public GameObject MilkInb;
	public GameObject CreamInb;
	public GameObject EggOneInb;
	public GameObject EggTwoInb;
	public GameObject SugarInb;
	public GameObject AnimMilk;
	public GameObject AnimSugar;
	public GameObject MixingSceneButtonNext;
	public GameObject SoundWater;
	public GameObject SoundSalt;
	public GameObject NextButtonFillingScene;
	public GameObject CreamOnScoop;
	public GameObject CreamOnScoopSec;
	public GameObject ScoopEmpty;
	public GameObject ScoopEmptySec;
	public GameObject Scoop1;
	public GameObject Scoop2;
	public GameObject Hand;

	public GameObject MyObject;
	public GameObject BowlFillingNext;
	public GameObject TapToEatText;
	public tk2dSprite _SMixture;
	public tk2dSpriteAnimator _SAMixing;
	public tk2dSpriteAnimator _SABlender;
	/// <summary>
	/// Objects the dialogs destroy before leaving for the locked-item scene. This class never
	/// creates the list, so it stays null until assigned elsewhere.
	/// </summary>
	public List<GameObject> vegetableList;
	/// <summary>
	/// Set to request the bandage dialog; DressupDialogScene.Update clears it and builds the
	/// dialog.
	/// </summary>
	public bool b_IsDialogClicked;

    /// <summary>
    /// The constructor is private, so Instance is the only way to get the object.
    /// </summary>
    private GameManager()
    {
    }

    public static GameManager Instance
    {

        get { if (instance == null) instance = new GameManager(); return instance; }
    }

    /// <summary>
    /// Builds the bridge in two steps: it calls the Java class's static instance() method, then
    /// reads its static _instance field into obj. AndroidJavaClass needs the Android runtime.
    /// </summary>
    public void loadADObj()
    {
        adTest = new AndroidJavaClass("com.zalvozo.arcticfiasco.AdsClass");
        _adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
        obj = adTest.GetStatic<AndroidJavaObject>("_instance");
    }
	/// <summary>
	/// Resets only the character progress flags and towelCount; selections, dialog state, adTwist
	/// and the mixing fields keep their values.
	/// </summary>
	public void loaddefaults()
	{
		bhammerSeal = false;
		CharacterForRescue = 0;
		bbandage = false;
		bthermoMeter = false;
		 bmedicine = false;
		 brightEyeDrop = false;
		 bleftEyeDrop = false;
		 beyeRedness = false;
		 bfluCleaner = false;
		 bheartFiller = false;
		 bcream = false;
		 bdust = false;
		 bantisepticDone = false;
		 bdryerDone = false;
		 bhammerbear = false;
		 nailDone = false;
		 binjection = false;
		 bsyrup = false;
		 btowelbear = false;
		 towelCount = 0;
		 bpin = false;
		 btowelSeal = false;
		bbandageDone = false;
		bfluCleanerSeal = false;
		spadeDone = false;
		longbrushDone = false;
		 dusterDone = false;
		dryerDone = false;
		 iceCubeDone = false;
		isSealDone = false;
		ispenguineDone = false;
		isBearDone = false;
	}
}
