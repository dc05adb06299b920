/*
 * Runs the main menu intro: five parts found in Start stay hidden while PanguinFirst and then
 * PanguinSecond go through a chain of iTween moves. Each tween's oncomplete names the next method
 * here, until the WaterSplash animation ends and the parts, the button stand and the title are
 * shown. Start also stores a new AndroidJavaObject on GameManager and may bounce in the rating
 * dialog. Button handlers play btnSound and then load a scene by build index or call methods on
 * GameManager.Instance.obj. On Android the back key asks that object to show an alert, passing the
 * name exitGame.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	//declaration of objects
	GameObject BtnPlay;
	GameObject IceFront;
	GameObject CapFlower;
	GameObject FlipFlap;
	GameObject Beak;
	GameObject Panguin;
	GameObject WaterEffect;
	GameObject WaterGround;
	GameObject WaterGround1;
	GameObject Scarf;
	/// <summary>
	/// Flips on every OnApplicationPause call, starting from false.
	/// </summary>
	bool isGamePaused = false;

	float delay;
	float delayTime = 0.05f;
	
	void Start ()
	{
		GameManager.Instance.i_SceneNo = 1;
		// Sorting order 15 draws both ice particle renderers above sprites with a lower order in
		// the same layer.
		GameObject.Find ("IceOneParticle").renderer.sortingOrder = 15;
		GameObject.Find ("IceTwoParticle").renderer.sortingOrder = 15;
		CapFlower = GameObject.Find ("CapFlower");
		FlipFlap = GameObject.Find ("FlipFlap");
		Beak = GameObject.Find ("Beak");
		Panguin = GameObject.Find ("Panguin");
		Scarf = GameObject.Find ("Scarf");
		// Hidden until AnimatonCompleted shows them again once the intro chain has finished.
		CapFlower.SetActive (false);
		FlipFlap.SetActive (false);
		Beak.SetActive (false);
		Panguin.SetActive (false);
		Scarf.SetActive (false);
		
		//new movement
		iTween.MoveTo (GameObject.Find ("PanguinFirst"), iTween.Hash ("position", new Vector3 (0.1012607f, -2.837388f, 0f), 
		                                                 "easeType", iTween.EaseType.linear, "time", 0.5f, "oncomplete", "AfterFirstPanguinMovement", "oncompletetarget", gameObject));
		// Created on every visit to this scene, replacing any object stored on GameManager
		// earlier.
		GameManager.Instance.admobADObj = new AndroidJavaObject("com.zalvozo.arcticfiasco.playads");
		// The rating dialog is considered only when EnableRateUs is set, as Seal's replay and home
		// buttons do, and the flag is cleared at once so later visits skip it until it is set
		// again. With the default of 0 for rating_dialog, or any stored multiple of 6 such as 6 or
		// 12, the remainder is 0 and the dialog shows; 1 to 5 do not.
		if(GameManager.Instance.EnableRateUs){
			GameManager.Instance.EnableRateUs = false;
			if(PlayerPrefs.GetInt("rating_dialog",0) % 6 == 0){
				ShowRateUsDialog();
			}
		}
	}

	public void ShowRateUsDialog()
	{
		iTween.MoveTo (GameObject.Find ("RatingDialog"), iTween.Hash ("position", new Vector3 (-0.1140528f, 0.607101f, 0f), "easeType", iTween.EaseType.easeOutBounce, "time", 1f,"oncompletetarget", gameObject));

	}
	
	/// <summary>
	/// iTween calls these step methods by the oncomplete string on the oncompletetarget object, so
	/// each method name must match its string exactly or the chain stops there.
	/// </summary>
	void AfterFirstPanguinMovement ()
	{
		iTween.MoveTo (GameObject.Find ("PanguinSecond"), iTween.Hash ("position", new Vector3 (-0.1823334f, 0.9008958f, 0f), "easeType", 
		                                                iTween.EaseType.linear, "time", 0.5f, "oncomplete", "AfterSecondMovement", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Raising the sorting order to 7 here and to 8 in JumpSecond puts PanguinSecond in front of
	/// sprites with lower orders partway through its path.
	/// </summary>
	void AfterSecondMovement ()
	{
		(GameObject.Find ("PanguinSecond").transform).renderer.sortingOrder = 7;
		iTween.MoveTo (GameObject.Find ("PanguinSecond"), iTween.Hash ("position", new Vector3 (0.5011244f, -0.2844755f, 0f), "easeType", 
		                                                iTween.EaseType.linear, "time", 0.5f, "oncomplete", "JumpFirst", "oncompletetarget", gameObject));
		
	}
	
	/// <summary>
	/// The two jumps rise to y 0.826 and then drop to y -1.419 at the same x, taking 0.3 s each.
	/// </summary>
	void JumpFirst ()
	{
		iTween.MoveTo (GameObject.Find ("PanguinSecond"), iTween.Hash ("position", new Vector3 (0.4166408f, 0.8258808f, 0f), "easeType", iTween.EaseType.linear, 
		                                                 "time", 0.3f, "oncomplete", "JumpSecond", "oncompletetarget", gameObject));
		
	}
	
	void JumpSecond ()
	{
		(GameObject.Find ("PanguinSecond").transform).renderer.sortingOrder = 8;
		//2nd time jump sound effect
		(GameObject.Find ("watersound").GetComponent<AudioSource> ()).Play ();
		iTween.MoveTo (GameObject.Find ("PanguinSecond"), iTween.Hash ("position", new Vector3 (0.4166408f, -1.41897f, 0f), "easeType", iTween.EaseType.linear, 
		                                                 "time", 0.3f, "oncomplete", "LastMovement", "oncompletetarget", gameObject));
	}
	
	/// <summary>
	/// Assigning AnimationCompleted with = leaves AnimatonCompleted as the only handler on the
	/// splash animator.
	/// </summary>
	void LastMovement ()
	{
		(GameObject.Find ("WaterSplash").GetComponent<tk2dSpriteAnimator> ()).Play ();
		(GameObject.Find ("WaterSplash").GetComponent<tk2dSpriteAnimator> ()).AnimationCompleted = AnimatonCompleted;
	}
	
	/// <summary>
	/// Matches the tk2d AnimationCompleted callback signature; WaterSplash and PanguinSecond are
	/// looked up before being deactivated, since GameObject.Find skips inactive objects.
	/// </summary>
	void AnimatonCompleted (tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		//script for animationcompleted
		GameObject.Find ("WaterSplash").SetActive (false);
		GameObject.Find ("PanguinSecond").SetActive (false);
		CapFlower.SetActive (true);
		FlipFlap.SetActive (true);
		Beak.SetActive (true);
		Panguin.SetActive (true);
		Scarf.SetActive (true);
		
		// These two tweens have no oncomplete, so the intro chain ends here.
		iTween.MoveTo (GameObject.Find ("BtnStand"), iTween.Hash ("position", new Vector3 (-1.545861f, -1.184994f, 0f), 
		                                            "easeType", iTween.EaseType.easeOutBounce, "time", 0.3f));
		iTween.MoveTo (GameObject.Find ("title"), iTween.Hash ("position", new Vector3 (0.9981749f, 2.200702f, 0f), "easeType", iTween.EaseType.easeOutBounce, "time", 0.3f));
		
		
	}
	
	void ButtonEffect ()
	{
		
	}
	
	void BtnPlayPressed ()
	{
		(GameObject.Find ("btnSound").GetComponent<AudioSource> ()).Play ();
		// Scene 2 is a build index; Seal's exitGame and its button 11 load the same index.
		Application.LoadLevel (2);
		
	}
	
	void BtnStorePresseds ()
	{
		(GameObject.Find ("btnSound").GetComponent<AudioSource> ()).Play ();
		// Scene 8 is loaded by build index; the calls after it still run in this method.
		Application.LoadLevel (8);
		GameManager.Instance.loadADObj();
		GameManager.Instance.obj.Call("logFlurryEvent","Store");
	}
	
	void BtnFunPressed ()
	{
		(GameObject.Find ("btnSound").GetComponent<AudioSource> ()).Play ();
		GameManager.Instance.loadADObj();
		Debug.Log("morefun");
		GameManager.Instance.obj.Call("loadMoreFun");
		GameManager.Instance.obj.Call("logFlurryEvent","MoreFun");
	}
	
	void Update ()
	{
		// The Android back button arrives as KeyCode.Escape.
		if (Application.platform == RuntimePlatform.Android && (Input.GetKeyDown (KeyCode.Escape))){
			Debug.Log("hiiiii");
			GameManager.Instance.loadADObj();
			GameManager.Instance.obj.Call("showAlert","exitGame","MainMenuObject","Are you sure you want to exit ?");
		}

	}
	
	/// <summary>
	/// Public so it can be reached by name; the message argument is ignored, and Application.Quit
	/// has no effect in the editor.
	/// </summary>
	public void exitGame(string message){
		Debug.Log("inside the exitGame");
		Application.Quit();
	}
	
	void OnApplicationPause() {
		Debug.Log ("*****Home button called******");
		if (!isGamePaused) {
			isGamePaused = true;
		} else {
			isGamePaused = false;
		}
	}
}
