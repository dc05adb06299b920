/*
 * Drives a treatment scene: Update checks each frame whether dragged tools sit inside fixed
 * world-space boxes and, the first time one does, plays sounds and animations and sets a flag on
 * GameManager.Instance. Each finished treatment starts a coroutine that slides treatmentChart in
 * to x 0, shows that treatment's text, plays the hand animation and slides the chart out to x 7,
 * then mostly restores the seal's crying expression. When bpin, bbandageDone, bhammerSeal and
 * btowelSeal are all set, a one-time well-done sequence runs and isSealDone stops all further tool
 * checks. Button handlers switch tool panels, show the final scene or load other scenes.
 */
using UnityEngine;
using System.Collections;

public class Seal : MonoBehaviour {
	/*** helper variables ****/
	//the rectangles on which the cursor move
	GameObject injectionRect, hammerRect, tissuerect;
	/// <summary>
	/// Dumybandag is the bandage the player drags; the three real bandages start hidden and one is
	/// shown on each cut it is dropped on.
	/// </summary>
	GameObject bandag1,bandag2,bandag3,Dumybandag;

	GameObject fsceneBtn;

	/// <summary>
	/// Texts is the parent shown together with welldone; textPopUp hides it along with each popped
	/// text.
	/// </summary>
	GameObject texts, welldone;

	//helper bool variable;
	bool bfluCleaner, bbandag1, bbandag2, bbandag3;

	/*****************************/
	// Use this for initialization
	void Start () {
		//loadDefaults for the scene;
		GameManager.Instance.loaddefaults();
		
		//layer and render the sorting order for better visualise
		GameObject.Find ("IceOneParticle").GetComponent<ParticleSystem> ().transform.renderer.sortingOrder = 100;
		// Order 100 puts these particle systems in front of sprites with lower sorting orders.
		GameObject.Find ("IceTwoParticle").GetComponent<ParticleSystem> ().transform.renderer.sortingOrder = 100;
		GameObject.Find ("stars").GetComponent<ParticleSystem> ().transform.renderer.sortingOrder = 100;
		GameObject.Find ("iceparticale").GetComponent<ParticleSystem> ().transform.renderer.sortingOrder = 100;
		GameManager.Instance.i_SceneNo = 6;
		// Fills the fields Update reads; Start runs before the first Update, so they are set in
		// time.
		initializeTool ();
		GameManager.Instance.loadADObj();
		GameManager.Instance.obj.Call("showChartboost");
	}
	
	// Update is called once per frame
	void Update () {
		// Requires four flags; bfluCleanerSeal is not among them, and btowelSeal is read but never
		// set in this class. Setting isSealDone first makes this block run once and also skips
		// every tool check below from the next frame on.
		if (GameManager.Instance.bpin && GameManager.Instance.bbandageDone && GameManager.Instance.bhammerSeal 
		    && GameManager.Instance.btowelSeal && !GameManager.Instance.isSealDone) {
			GameManager.Instance.isSealDone = true;
			Debug.Log ("done");
			GameObject.Find("completionSound").GetComponent<AudioSource> ().Play ();
			GameObject.Find("stars").GetComponent<ParticleSystem> ().Play ();
			welldone.SetActive(true);
			texts.SetActive(true);
			// welldone is found by name only after being activated, since GameObject.Find returns
			// only active objects.
			StartCoroutine(textPopUp(GameObject.Find("welldone")));
		}

		//re-move the item into pass field and validate them
		if (!GameManager.Instance.isSealDone) {
			// Open interval test: the injection counts only strictly inside x -0.403..0.201 and y
			// 0.269..0.672, so x 0, y 0.5 passes while x exactly 0.2014964 does not.
			if (injectionRect.transform.position.x > -0.4029933f && injectionRect.transform.position.x < 0.2014964f) {
				if (injectionRect.transform.position.y > 0.268662f && injectionRect.transform.position.y < 0.6716553f) {
					//sucessfully passed
					if(!GameManager.Instance.bpin){
						GameManager.Instance.bpin = true;
						GameObject.Find("pimpleSound").GetComponent<AudioSource>().Play();
						GameObject.Find("mrhappySound").GetComponent<AudioSource>().Play();
						GameObject.Find("pimple").GetComponent<tk2dSpriteAnimator>().Play();
						GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = 
							GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("seal_expression2_03");
						//delay till pimple pops up and show chart
						StartCoroutine(postPimplePop());
					}

				}
			}

			if (hammerRect.transform.position.x > -1.427267f && hammerRect.transform.position.x < 0.6044898f) {
				if(hammerRect.transform.position.y > -2.585872f && hammerRect.transform.position.y < -0.8563601f){
					//start working for hammer on ice
					if(!GameManager.Instance.bhammerSeal){
						if(!GameObject.Find("hammerSound").GetComponent<AudioSource>().isPlaying){
							GameObject.Find("hammerSound").GetComponent<AudioSource>().Play();
						}
						GameObject.Find("iceparticale").GetComponent<ParticleSystem>().Play();
						GameObject.Find("hammerseal").GetComponent<tk2dSpriteAnimator>().Play();
						GameObject.Find("ice").GetComponent<tk2dSpriteAnimator>().Play();
						GameObject.Find("ice").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = postIceAnimationCompleted; 
					}
				}
			}

			if (tissuerect.transform.position.x > -1.183899f && tissuerect.transform.position.x < -0.78879f) {
				if(tissuerect.transform.position.y > -0.4612509f && tissuerect.transform.position.y < -0.02455127f){
					//start cleaning
					if(!GameManager.Instance.bfluCleanerSeal){
						GameManager.Instance.bfluCleanerSeal = true;
						GameObject.Find("tissue").transform.position = GameObject.Find("flue").transform.position;
						Destroy(GameObject.Find("tissue").GetComponent<Drag>());
						StartCoroutine(fluCleanesUp());
					}
				}
			}

			// The three bandage boxes differ only in bounds and target cut; only this first one
			// also checks bbandageDone.
			if (Dumybandag.transform.position.x > -1.113722f && Dumybandag.transform.position.x < -0.6340607f) {
				if(Dumybandag.transform.position.y > -1.540899f && Dumybandag.transform.position.y < -1.014819f){
					if(!bbandag1 && !GameManager.Instance.bbandageDone){
						bbandag1 = true;
						// The bandage is activated before GameObject.Find("bandag1") below, which
						// would miss it while inactive.
						bandag1.SetActive(true);
						GameObject.Find("stars").GetComponent<ParticleSystem> ().Play ();
						// Snapping Dumybandag back to Drag.setPosOnUP takes it out of this box, so
						// it can be dragged to the next cut.
						Dumybandag.transform.position = Drag.setPosOnUP;
						bandag1.transform.position = GameObject.Find("cut1").transform.position;
						Destroy(GameObject.Find("bandag1").GetComponent<Drag>());
						GameManager.Instance.b_IsDialogClicked = true;
						GameManager.Instance.s_DialogObjectName = "bandages";
						DressupDialogScene.itemPosition (bandag1.transform.position, bandag1);
						// Hiding the cut leaves the bandage in its place; the flag above keeps
						// Update from looking the cut up again, which Find could not do once it is
						// inactive.
						GameObject.Find("cut1").SetActive(false);
					}
				}
			}

			if (Dumybandag.transform.position.x > -0.1698727f && Dumybandag.transform.position.x < 0.2478967f) {
				if(Dumybandag.transform.position.y > -0.612523f && Dumybandag.transform.position.y < -0.2256997f){
					if(!bbandag2){
						bbandag2 = true;
						bandag2.SetActive(true);
						GameObject.Find("stars").GetComponent<ParticleSystem> ().Play ();
						Dumybandag.transform.position = Drag.setPosOnUP;
						bandag2.transform.position = GameObject.Find("cut2").transform.position;
						Destroy(GameObject.Find("bandag2").GetComponent<Drag>());
						GameManager.Instance.b_IsDialogClicked = true;
						GameManager.Instance.s_DialogObjectName = "bandages";
						DressupDialogScene.itemPosition (bandag2.transform.position, bandag2);
						GameObject.Find("cut2").SetActive(false);
					}
				}
			}

			if (Dumybandag.transform.position.x > -0.4019665f && Dumybandag.transform.position.x < -0.07703471f) {
				if(Dumybandag.transform.position.y > -2.283599f && Dumybandag.transform.position.y < -2.005086f){
					if(!bbandag3){
						bbandag3 = true;
						GameObject.Find("stars").GetComponent<ParticleSystem> ().Play ();
						bandag3.SetActive(true);
						Dumybandag.transform.position = Drag.setPosOnUP;
						bandag3.transform.position = GameObject.Find("cut3").transform.position;
						Destroy(GameObject.Find("bandag3").GetComponent<Drag>());
						GameManager.Instance.b_IsDialogClicked = true;
						GameManager.Instance.s_DialogObjectName = "bandages";
						DressupDialogScene.itemPosition (bandag3.transform.position, bandag3);
						GameObject.Find("cut3").SetActive(false);
					}
				}
			}

			// StartCoroutine runs postBandageCompletion synchronously up to its first yield, which
			// lets its reset of bbandag1 take effect within this same frame.
			if(bbandag1 && bbandag2 && bbandag3){
				GameManager.Instance.bbandageDone = true;
				StartCoroutine(postBandageCompletion());
			}

			//helper functions to move out of the scene
			if(GameManager.Instance.btowelSeal){
				moveOutScene(GameObject.Find("dustInd"));
			}
			if(GameManager.Instance.bhammerSeal){
				moveOutScene(GameObject.Find("hammerInd"));
			}
			if(GameManager.Instance.bpin){
				moveOutScene(GameObject.Find("pimpleInd"));
			}
			if(GameManager.Instance.bfluCleanerSeal){
				moveOutScene(GameObject.Find("tissueInd"));
			}
			if(GameManager.Instance.bbandageDone){
				moveOutScene(GameObject.Find("bandageInd"));
			}
		}

	}

	/// <summary>
	/// Same chart sequence as the other treatment coroutines: chart in, text at alpha 1, hand after
	/// 1 s, chart out after 1.4 s more, text hidden 0.8 s later.
	/// </summary>
	IEnumerator postBandageCompletion(){
		GameObject.Find ("mrhappySound").GetComponent<AudioSource> ().Play ();
		// Cleared first so Update does not start this coroutine again on the following frames;
		// bbandageDone then keeps the first cut box shut.
		bbandag1 = false;
		if (GameManager.Instance.bbandageDone) {
			iTween.MoveTo (GameObject.Find ("treatmentChart"), iTween.Hash ("x", 0, "y", 0, 
			                                                                "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find ("bandageText").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			yield return new WaitForSeconds (1f);
			GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator> ().Play ();
			yield return new WaitForSeconds (1.4f);
			iTween.MoveTo (GameObject.Find ("treatmentChart"), iTween.Hash ("x", 7f, "y", 0, 
			                                                                "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds (0.8f);
			GameObject.Find ("bandageText").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);

		}
	
	}

	/// <summary>
	/// Timeline from start: tissue animation at 0.5 s; happy face, tissue parked at (1.30, -3.56)
	/// and flu hidden at 1.9 s; chart sequence until 5.1 s; crying face at 6.1 s; at 16.1 s the flu
	/// returns and the tissue is draggable again.
	/// </summary>
	IEnumerator fluCleanesUp(){
		//attach the animation effect
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("tissue").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds(1.4f);
		//normal state
		GameObject.Find("mrhappySound").GetComponent<AudioSource>().Play(); 
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = 
			GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("seal_expression2_03");
		GameObject.Find("tissue").transform.position = 
			new Vector2(1.301668f,-3.559362f);
		GameObject.Find("flue").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("stars").GetComponent<ParticleSystem> ().Play ();
		if (GameManager.Instance.bfluCleanerSeal) {
			iTween.MoveTo (GameObject.Find ("treatmentChart"), iTween.Hash ("x", 0, "y", 0, 
			                                                                "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find ("tissueText").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			yield return new WaitForSeconds (1f);
			GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator> ().Play ();
			yield return new WaitForSeconds (1.4f);
			iTween.MoveTo (GameObject.Find ("treatmentChart"), iTween.Hash ("x", 7f, "y", 0, 
			                                                                "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds (0.8f);
			GameObject.Find ("tissueText").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		}
		yield return new WaitForSeconds(1f);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = 
			GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("seal_expression1_03");
		GameObject.Find("mrcrySound").GetComponent<AudioSource>().Play(); 
		yield return new WaitForSeconds (10);
		// A new Drag is added because the one on the tissue was destroyed when it reached the
		// flue.
		GameObject.Find ("tissue").AddComponent<Drag> ();
		GameObject.Find("flue").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		GameObject.Find("tissue").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		// Clearing the flag lets the tissue box trigger again, so this treatment can repeat.
		GameManager.Instance.bfluCleanerSeal = false;

	}

	//hammerAnimation complete
	void postIceAnimationCompleted(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2){
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play(); 
			GameObject.Find("iceparticale").GetComponent<ParticleSystem>().Stop();
			// Setting bhammerSeal ends the per-frame hammer calls in Update and counts toward
			// completion.
			GameManager.Instance.bhammerSeal = true;
			GameObject.Find("hammerseal").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
			// Once inactive, ice can no longer be found by name; the bhammerSeal check keeps
			// Update from looking it up again.
			GameObject.Find("ice").SetActive(false);
			StartCoroutine(posIceRoutine());

	}

	/// <summary>
	/// The chart sequence takes 3.2 s, then stars play and 2.5 s later the expression returns to
	/// seal_expression1_03 with the crying sound.
	/// </summary>
	IEnumerator posIceRoutine(){
		if (GameManager.Instance.bhammerSeal) {
			iTween.MoveTo (GameObject.Find ("treatmentChart"),iTween.Hash("x",0,"y",0,
			                                                             "time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
			GameObject.Find("hammerText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			yield return new WaitForSeconds(1f);
			GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator> ().Play ();
			yield return new WaitForSeconds(1.4f);
			iTween.MoveTo (GameObject.Find ("treatmentChart"),iTween.Hash("x",7f,"y",0,
			                                                             "time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(0.8f);
			GameObject.Find("hammerText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		}
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = 
			GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("seal_expression1_03");
		GameObject.Find("mrcrySound").GetComponent<AudioSource>().Play(); 
	}

	/// <summary>
	/// Waits 1.5 s for the pimple animation before hiding the pimple, then runs the same chart and
	/// expression steps as posIceRoutine.
	/// </summary>
	IEnumerator postPimplePop(){
		//delay of exploding pimple
		yield return new WaitForSeconds(1.5f);
		GameObject.Find("pimple").SetActive(false);
		if (GameManager.Instance.bpin) {
			iTween.MoveTo (GameObject.Find ("treatmentChart"), iTween.Hash ("x", 0, "y", 0, 
			                                                                "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find ("pimpleText").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			yield return new WaitForSeconds (1f);
			GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator> ().Play ();
			yield return new WaitForSeconds (1.4f);
			iTween.MoveTo (GameObject.Find ("treatmentChart"), iTween.Hash ("x", 7f, "y", 0, 
			                                                                "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds (0.8f);
			GameObject.Find ("pimpleText").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		
		}
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		yield return new WaitForSeconds(2.5f);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = 
			GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("seal_expression1_03");
		GameObject.Find("mrcrySound").GetComponent<AudioSource>().Play(); 
	}

	void initializeTool(){
		//get gameObjects
		injectionRect = GameObject.Find("injectionRect");
		hammerRect = GameObject.Find("hammerRect");
		tissuerect = GameObject.Find("tissuerect");
		bandag1 = GameObject.Find ("bandag1");
		bandag2 = GameObject.Find ("bandag2");
		bandag3 = GameObject.Find ("bandag3");
		bandag1.SetActive (false);
		bandag2.SetActive (false);
		bandag3.SetActive (false);
		Dumybandag = GameObject.Find ("Dumybandag");
		fsceneBtn = GameObject.Find("fsceneBtn");
		fsceneBtn.SetActive (false);
		texts = GameObject.Find ("Texts");
		welldone = GameObject.Find ("welldone");
		// welldone stays hidden until Update shows it on completion, while maxtext pops up now.
		welldone.SetActive (false);
		StartCoroutine(textPopUp(GameObject.Find("maxtext")));
		// All five treatment texts start transparent; each chart sequence sets its own text to
		// alpha 1 and back to 0.
		GameObject.Find("bandageText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("hammerText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("pimpleText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("tissueText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("towelText").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);

	}

	/// <summary>
	/// After 0.5 s, scales obj up to 1.5 over 1.5 s, then 3.5 s later hides both obj and Texts; the
	/// scale tween has ended by then (0.5 + 1.5 &lt; 4).
	/// </summary>
	IEnumerator textPopUp(GameObject obj){
		yield return new WaitForSeconds (0.5f);
		iTween.ScaleTo (obj, iTween.Hash ("x", 1.5f, "y", 1.5f, "time", 1.5, "easeType", iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds (3.5f);
		obj.SetActive (false);
		texts.SetActive(false);
	}

	//appbutton handler
	void btnFunction (int i)
	{
		// 3 and 4 swap the two tool panels: 3 brings tool1 to x -0.511 and sends tool2 to x 6.007,
		// 4 sends tool1 to x -7.131 and brings tool2 to x -1.411. Values other than 3, 4, 10 and
		// 11 do nothing.
		switch(i){
		case 3:
			Debug.Log("3");
			iTween.MoveTo (GameObject.Find ("tool1"),iTween.Hash("x",-0.51113987,"time",0.5,"easeType",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("tool2"),iTween.Hash("x",6.007062,"time",0.5,"easeType",iTween.EaseType.linear));
		break;

		case 4:
			iTween.MoveTo (GameObject.Find ("tool1"),iTween.Hash("x",-7.13106,"time",0.5,"easeType",iTween.EaseType.linear));
			iTween.MoveTo (GameObject.Find ("tool2"),iTween.Hash("x",-1.41113987,"time",0.5,"easeType",iTween.EaseType.linear));
			Debug.Log("4");
		break;

		case 10:
			// backScene and fscene are found before deactivation; finalScene then drops in to
			// (-0.035, 3.082) over 2 s.
			GameObject.Find("backScene").SetActive(false);
			GameObject.Find ("fscene").SetActive (false);
			Destroy (GameObject.Find ("tb"));
			iTween.MoveTo (GameObject.Find("finalScene"),iTween.Hash("x",-0.03533721,"y",3.081883,"time",2.0,"easeType",iTween.EaseType.easeInOutElastic));
			GameManager.Instance.loadADObj();
			GameManager.Instance.obj.Call("showChartboost");
				
			break;

		case 11:
			
			GameObject.Find("backScene").SetActive(false);
			Application.LoadLevel(2);
			
			break;


		}

	}

	//finalScenebutton handler
	void finalSceneBtnAction(int i){
		
		// The click sound plays for every value, including ones no case handles.
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		switch(i){
		case 101:
			Debug.Log("stickers");
			GameManager.Instance.isStickerDialogClicked = true;
			GameManager.Instance.s_DialogObjectName = "Stickers";
		break;

		// Setting EnableRateUs makes MainMenuScript consider the rating dialog on its next Start;
		// the alert passes the name exitGame and the object name Seal.
		case 102:
			Debug.Log("replay");
			GameManager.Instance.EnableRateUs = true;
			GameManager.Instance.obj.Call("showAlert","exitGame","Seal","Are you sure you want to exit ?");
		break;

		case 103:
			Debug.Log("home");
			GameManager.Instance.EnableRateUs = true;
			// bgsound is destroyed before the load, here and in exitGame.
			Destroy(GameObject.Find("bgsound"));
			Application.LoadLevel(1);
		break;
		}
		
	}

	/// <summary>
	/// Public so it can be reached by name; the message is ignored, and scene 2 loads after bgsound
	/// is removed.
	/// </summary>
	public void exitGame(string message){
		Debug.Log("inside the exitGame");
		Destroy(GameObject.Find("bgsound"));
		Application.LoadLevel(2);

	}

	void moveOutScene(GameObject obj){
		// Only x is tweened, linearly over 0.5 s; y and z keep their current values.
		iTween.MoveTo (obj,iTween.Hash("x",-4.442778,"time",0.5,"easeType",iTween.EaseType.linear));
	}
}
