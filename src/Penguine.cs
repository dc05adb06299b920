/*
 * Runs a treatment mini-game scene in Unity. The player drags tools onto the character, and each
 * frame Update tests every tool's world position against a fixed rectangle. When a tool lands
 * inside a rectangle whose flag is still unset, the flag is set, the tool's Drag component is
 * removed, and a tween, sprite animation or coroutine plays that treatment. Those coroutines and
 * animation callbacks restore the character's expression, flash the item's entry on the treatment
 * chart and sometimes re-enable dragging. Progress lives in the shared GameManager singleton, and
 * the scene finishes once seven of its flags are true. Button handlers page the tool rows, open
 * the final scene or load another level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Every object is located by GameObject.Find on its scene name, which returns null for a missing
/// or renamed object, so the next member access throws a NullReferenceException at run time.
/// </summary>
public class Penguine : MonoBehaviour {

	/// <summary>
	/// Cached in initializeAllObjects; the objects whose names end in rect are the ones whose
	/// positions Update tests against the drop rectangles.
	/// </summary>
	GameObject thermoMeterrect;
	GameObject medicine;
	GameObject eyeDropperrect;
	GameObject tissuerect;

	/// <summary>
	/// dummycottonBud is hidden while a numbered bud animates on a pimple, and
	/// dummYcottonBudVisiblty shows it again one second later.
	/// </summary>
	GameObject dummycottonBud;
	GameObject cottonBud1;
	GameObject cottonBud2;
	GameObject cottonBud3;

	GameObject fscene;

	GameObject dummyBandage;

	/// <summary>
	/// Paging buttons for the tool rows; btnFunction switches which of these four are active.
	/// </summary>
	GameObject topBtn;
	GameObject topBtn1;

	GameObject BckBtn;
	GameObject BckBtn1;

	GameObject welldone;
	GameObject texts;

	GameObject antiSepticrect;
	GameObject creamrect;
	GameObject dryerrect;
	GameObject dustcleanerrect;
	GameObject heartfillerrect;

	GameObject bandage;

	/// <summary>
	/// Per-pimple flags kept on this instance rather than on GameManager; each one stops its drop
	/// zone from firing again, and all three together trigger the antiseptic completion.
	/// </summary>
	bool bpimple1 = false;
	bool bpimple2 = false;
	bool bpimple3 = false;

	/// <summary>
	/// Lock for btnFunction: it is set when a paging tween starts and cleared by changeBol when a
	/// tween finishes, so taps during a 0.5 s slide are ignored.
	/// </summary>
	bool isToolMoved = false;

	/// <summary>
	/// Defaults are loaded before the scene number is set. initializeAllObjects must run here,
	/// before the first Update, because Update reads the fields it caches.
	/// </summary>
	void Start () {
		GameManager.Instance.loaddefaults ();
		GameManager.Instance.i_SceneNo = 4;

		// Raising the sorting orders (51 for most, 200 for stars) draws these particles above
		// renderers with lower orders in the same sorting layer.
		GameObject.Find ("IceOneParticle").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 51;
		GameObject.Find ("IceTwoParticle").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 51;

		GameObject.Find ("antisepticSpray").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 51;

		GameObject.Find ("stars").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 200;

		GameObject.Find ("smoke").GetComponent<ParticleSystem>().transform.renderer.sortingOrder = 51;

		initializeAllObjects ();

		// Loads the ad object and calls showChartboost on GameManager's obj when the scene opens;
		// case 10 of btnFunction repeats this pair.
		GameManager.Instance.loadADObj();
		GameManager.Instance.obj.Call("showChartboost");

	}


	void Update () {
		// Drop-zone checks run only until ispenguineDone is set; the completion test sits outside
		// this block.
		if(!GameManager.Instance.ispenguineDone){
		// Four nested comparisons form an open rectangle test on the tool's position. Example: a
		// thermometer at (0.5, -0.7) lies inside x 0.0999..0.8103 and y -0.9324..-0.5772, so the
		// block runs once, and bthermoMeter keeps it from running again.
		if (thermoMeterrect.transform.position.x > 0.09989731f) {
				if (thermoMeterrect.transform.position.y > -0.9323763f) {
						if (thermoMeterrect.transform.position.x < 0.8102791f) {
								if (thermoMeterrect.transform.position.y < -0.5771853f && !GameManager.Instance.bthermoMeter) {
										GameManager.Instance.bthermoMeter = true;
										// Removing Drag stops the player from moving the
										// thermometer while its animation plays; nothing in this
										// class adds it back.
										Destroy ((GameObject.Find ("thermoMeter").GetComponent<Drag> ()));
										GameObject.Find ("thermoMeter").transform.position = new Vector2 (0.0874472f, -0.9021934f);
										GameObject.Find ("alvinHappy").GetComponent<AudioSource> ().Play ();
										GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_exphappy2_03");
										GameObject.Find ("thermoMeter").GetComponent<tk2dSpriteAnimator> ().Play ();
										GameObject.Find ("thermoMeterSound").GetComponent<AudioSource> ().Play ();
										// Assigning the delegate replaces any earlier handler;
										// feverChecked continues the sequence when the clip ends.
										GameObject.Find ("thermoMeter").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = feverChecked;


								}
						}
				}
		}

		if (medicine.transform.position.x > -0.1102125f) {
				if (medicine.transform.position.y > -0.6017044f) {
						if (medicine.transform.position.x < 0.7928889f) {
								if (medicine.transform.position.y < -0.1275761f && !GameManager.Instance.bmedicine) {
										GameManager.Instance.bmedicine = true;
										Destroy (medicine.GetComponent<Drag> ());
					GameObject.Find("medicine").transform.position  = new Vector2(0.3413382f,-0.4436616f);
					GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_exphappy_03");
					// The medicine spins and shrinks for two seconds. The ScaleTo's onComplete
					// calls tookMed on this object by name, so renaming tookMed breaks the chain.
					iTween.RotateTo(medicine, iTween.Hash("z", 7000f, "speed", 80.0f, "time", 2f));
					GameObject.Find("medicineSound").GetComponent<AudioSource>().Play();
					iTween.ScaleTo(medicine, iTween.Hash("x",0.05,"y",0.05,"time",2, "onComplete", "tookMed", "onCompleteTarget", this.gameObject));
				}
			}
		}
	}

		// Both eye zones are skipped once oneyeRednessCompleted sets beyeRedness after both eyes
		// have been treated.
		if(!GameManager.Instance.beyeRedness)
		{
		// Right-eye zone: brightEyeDrop stops it from firing twice. The dropper is parked above
		// the eye and pulsed with a ping-pong scale, and dropperAnimationStrt plays the drop.
		if(eyeDropperrect.transform.position.x>0.662976f)
		  {
		  		if(eyeDropperrect.transform.position.y>-0.2355431f)
				{
					if(eyeDropperrect.transform.position.x<1.117053f)
					{
						if(eyeDropperrect.transform.position.y<0.3320532f && !GameManager.Instance.brightEyeDrop)
						{
							GameManager.Instance.brightEyeDrop  =true;
							Destroy((GameObject.Find("eyeDropper").GetComponent<Drag>()));
							GameObject.Find("eyeDropper").transform.position = new Vector2(1.298134f,0.8726109f);
							iTween.ScaleTo(GameObject.Find("eyeDropper"), iTween.Hash("x",0.9, "loopType",iTween.LoopType.pingPong, "speed", 1, "easeType", iTween.EaseType.linear));
							StartCoroutine(dropperAnimationStrt());
						}
					}
				}
			}


		// Left-eye zone: the same steps as the right eye, with its own flag and a parking spot 1.1
		// units further left.
		if(eyeDropperrect.transform.position.x>-0.4603001f)
		{
			if(eyeDropperrect.transform.position.y>-0.3012809f)
			{
				if(eyeDropperrect.transform.position.x<-0.01866996f)
				{
					if(eyeDropperrect.transform.position.y<0.2375078f  && !GameManager.Instance.bleftEyeDrop)
					{
						GameManager.Instance.bleftEyeDrop  =true;
						Destroy((GameObject.Find("eyeDropper").GetComponent<Drag>()));
						GameObject.Find("eyeDropper").transform.position = new Vector2(0.198134f,0.8726109f);
						iTween.ScaleTo(GameObject.Find("eyeDropper"), iTween.Hash("x",0.9, "loopType",iTween.LoopType.pingPong, "speed", 1, "easeType", iTween.EaseType.linear));
							StartCoroutine(dropperAnimationStrt());
					}
				}
			}
		}
}
		// The tissue zone is the only one whose flag is cleared again: fluCleanesUp resets
		// bfluCleaner about 12.4 s later, which lets the tissue be applied again.
		if(tissuerect.transform.position.x>0.2314496f)
		{
			if(tissuerect.transform.position.y>-0.6947562f)
			{
				if(tissuerect.transform.position.x<0.8933868f)
				{
					if(tissuerect.transform.position.y<-0.03281933f  && !GameManager.Instance.bfluCleaner)
					{
						GameManager.Instance.bfluCleaner  =true;
						GameObject.Find("tissue").transform.position = GameObject.Find("flue").transform.position;
						Destroy((GameObject.Find("tissue").GetComponent<Drag>()));
						
						StartCoroutine(fluCleanesUp());
					}
				}
			}
		}
		// The filler is snapped to the heart, made transparent and parked away while the drip
		// slides in; heartRecovery restores its colour five seconds later.
		if(heartfillerrect.transform.position.x>0.3347282f)
		{
			if(heartfillerrect.transform.position.y>-1.591607f)
			{
				if(heartfillerrect.transform.position.x<0.9903973f)
				{
					if(heartfillerrect.transform.position.y<-1.147444f  && !GameManager.Instance.bheartFiller)
					{
						GameManager.Instance.bheartFiller  =true;
						GameObject.Find("heartfiller").transform.position = GameObject.Find("heart").transform.position;
						Destroy((GameObject.Find("heartfiller").GetComponent<Drag>()));
						iTween.MoveTo(GameObject.Find("drip"), iTween.Hash("x", -1.941962, "y", 2.099086, "time", 1.0, "easeType", iTween.EaseType.easeInOutElastic));

						GameObject.Find("heartfiller").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
						GameObject.Find("heartfiller").transform.position = new Vector2(-1.41463f,-3.404013f);
						StartCoroutine(heartRecovery());
					}
				}
			}
		}

		// Each pimple zone swaps the dummy bud for its own numbered bud, starts that bud's
		// coroutine and hides its pimple. The Find for the pimple only works while the pimple is
		// still active, and the zone's flag lets this run once.
		if(antiSepticrect.transform.position.x>-1.456378f)
		{
			if(antiSepticrect.transform.position.y>-0.793803f)
			{
				if(antiSepticrect.transform.position.x<-1.115415f)
				{
					if(antiSepticrect.transform.position.y<-0.4838361f && !bpimple1 && !GameManager.Instance.bantisepticDone)
					{
						bpimple1 = true;
						cottonBud1.SetActive(true);
						dummycottonBud.SetActive(false);
						StartCoroutine(dummYcottonBudVisiblty(cottonBud1));
						GameObject.Find("pimple").SetActive(false);
					}
				}
			}
		}

		if(antiSepticrect.transform.position.x>-0.4748166f)
		{
			if(antiSepticrect.transform.position.y>-1.837358f)
			{
				if(antiSepticrect.transform.position.x<-0.1028563f)
				{
					if(antiSepticrect.transform.position.y<-1.558388f && !bpimple2)
					{
						bpimple2 = true;
						cottonBud2.SetActive(true);
						dummycottonBud.SetActive(false);
						StartCoroutine(dummYcottonBudVisiblty(cottonBud2));
						// The second zone hides pimple3 and the third hides pimple2, so the
						// zone-to-object pairing follows these names, not the bud numbers.
						GameObject.Find("pimple3").SetActive(false);
					}
				}
			}
		}
		if(antiSepticrect.transform.position.x>0.4137553f)
		{
			if(antiSepticrect.transform.position.y>-2.178322f)
			{
				if(antiSepticrect.transform.position.x<0.7030579f)
				{
					if(antiSepticrect.transform.position.y<-1.940681f && !bpimple3)
					{
						bpimple3 = true;
						cottonBud3.SetActive(true);
						dummycottonBud.SetActive(false);
						StartCoroutine(dummYcottonBudVisiblty(cottonBud3));
						GameObject.Find("pimple2").SetActive(false);
					}
				}
			}
		}
		// Bandage zone: shows dummyBandage at a fixed spot, sets the GameManager dialog fields to
		// bandages, passes the position and the object to DressupDialogScene.itemPosition, then
		// hides the cut.
		if(bandage.transform.position.x>-1.552393f)
		{
			if(bandage.transform.position.y>-0.4732416f)
			{
				if(bandage.transform.position.x<-1.051236f)
				{
					if(bandage.transform.position.y<-0.3669358f && !GameManager.Instance.bbandage)
					{
						GameManager.Instance.bbandage = true;
						dummyBandage.SetActive(true);
						dummyBandage.transform.position = new Vector2(-1.354968f,-0.3213758f);
						GameManager.Instance. b_IsDialogClicked = true;
						GameManager.Instance.s_DialogObjectName = "bandages";
						DressupDialogScene.itemPosition(dummyBandage.transform.position,dummyBandage);
						GameObject.Find("cut").SetActive(false);
					}
				}
			}
		}
		// These run every frame while each flag is true, and each call starts a new 0.5 s MoveTo
		// of the indicator to x -4.442778.
		if(GameManager.Instance.bfluCleaner)
		{
			moveOutScene(GameObject.Find("tissueInd"));
		}

		if(GameManager.Instance.bheartFiller)
		{
			moveOutScene(GameObject.Find("heartInd"));
		}
		
		if(GameManager.Instance.bantisepticDone)
		{
			moveOutScene(GameObject.Find("antisepticInd"));
		}
		if(GameManager.Instance.bbandage)
		{
			moveOutScene(GameObject.Find("bandageInd"));
		}		
		if(GameManager.Instance.beyeRedness)
		{
			moveOutScene(GameObject.Find("eyeDropInd"));
		}



	}
		// Completion needs seven GameManager flags to be true. Setting ispenguineDone inside the
		// branch makes it run once and also stops the drop-zone block above.
		if(GameManager.Instance.bthermoMeter && GameManager.Instance.bmedicine && GameManager.Instance.bheartFiller && GameManager.Instance.bcream &&
		   GameManager.Instance.bbandage && GameManager.Instance.beyeRedness && 
		   GameManager.Instance.bantisepticDone && !GameManager.Instance.ispenguineDone)
		{
			GameObject.Find("completionSound").GetComponent<AudioSource>().Play();
			GameManager.Instance.ispenguineDone = true;
			welldone.SetActive(true);
			texts.SetActive(true);
			// This Find succeeds only because welldone was activated two lines above, since Find
			// skips inactive objects; textPopUp hides both it and Texts about four seconds later.
			StartCoroutine(textPopUp(GameObject.Find("welldone")));
	
		}
	}

	/// <summary>
	/// Called by name from the medicine ScaleTo's onComplete. It plays the stars, hides the
	/// medicine and headRedness, resets the expression and flashes medtext on the chart.
	/// </summary>
	void tookMed()
	{
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		medicine.SetActive(false);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_expweteyes_03");
		GameObject.Find("headRedness").SetActive(false);
		StartCoroutine(treatmentChartAnim(GameObject.Find("medtext")));
	}

	/// <summary>
	/// AnimationCompleted handler for the thermometer. It returns the thermometer to the static
	/// Drag.setPosOnUP, rewinds its animation and flashes thermometertext.
	/// </summary>
	void feverChecked(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		GameObject.Find("thermoMeter").transform.position = Drag.setPosOnUP;
		GameObject.Find("thermoMeter").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_expweteyes_03");
		StartCoroutine(treatmentChartAnim(GameObject.Find("thermometertext")));
	}

	/// <summary>
	/// Timeline for one chart entry, 3.7 s in all. After 0.5 s the chart slides to (0,0) and obj
	/// turns opaque; 1 s later the hand animates; after 1.4 s more the chart slides to x 7; 0.8 s
	/// after that obj turns transparent and the hand resets. Overlapping calls share the same chart
	/// and hand.
	/// </summary>
	IEnumerator treatmentChartAnim(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x", 0, "y", 0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
		obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		yield return new WaitForSeconds(1f);

		GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().Play();

		yield return new WaitForSeconds(1.4f);

		iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x", 7f, "y", 0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds(0.8f);

		obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
	}


	/// <summary>
	/// Caches objects and hides those that start inactive. Each object is found before it is
	/// deactivated, because GameObject.Find cannot return inactive objects, so these fields are the
	/// only handles to them afterwards.
	/// </summary>
	void initializeAllObjects(){
		thermoMeterrect = GameObject.Find ("thermoMeterrect");
		medicine = GameObject.Find ("medicine");
		eyeDropperrect = GameObject.Find ("eyeDropperrect");
		tissuerect = GameObject.Find ("tissuerect");

		antiSepticrect = GameObject.Find ("antiSepticrect");
		creamrect = GameObject.Find ("creamrect");
		dryerrect = GameObject.Find ("dryerrect");
		dustcleanerrect = GameObject.Find ("dustcleanerrect");
		heartfillerrect = GameObject.Find ("heartfillerrect");

		dummycottonBud = GameObject.Find ("dummycottonBud");
		cottonBud1 = GameObject.Find ("cottonbud1");
		cottonBud1.SetActive (false);
		cottonBud2 = GameObject.Find ("cottonbud2");
		cottonBud2.SetActive (false);
		cottonBud3 = GameObject.Find ("cottonbud3");
		cottonBud3.SetActive (false);

		bandage = GameObject.Find ("bandage");
		dummyBandage = GameObject.Find ("dummyBandage");
		dummyBandage.SetActive (false);


		topBtn = GameObject.Find ("topBtn");
		topBtn1 = GameObject.Find ("topBtn1");
		BckBtn = GameObject.Find ("BckBtn");
		BckBtn1 = GameObject.Find ("BckBtn1");
		BckBtn.SetActive (false);
		BckBtn1.SetActive (false);
		topBtn1.SetActive (false);

		// All chart entry texts start fully transparent; treatmentChartAnim and the antiseptic
		// coroutine make one opaque at a time.
		GameObject.Find ("antiseptictext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("bandagetext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("creamtext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("driptext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("dryertext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("eyedroppertext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("medtext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("thermometertext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("tissuetext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("toweltext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		fscene = GameObject.Find ("fscene");
		fscene.SetActive (false);

		texts =	GameObject.Find("Texts");
		welldone = GameObject.Find("welldone");
		welldone.SetActive(false);
		// The opening maxtext popup also deactivates Texts when it ends, and the completion branch
		// in Update activates Texts again.
		StartCoroutine(textPopUp(GameObject.Find("maxtext")));

		}

	/// <summary>
	/// Waits 0.5 s, grows obj to scale 1.5 over 1.5 s, then after another 3.5 s deactivates both
	/// obj and the Texts object.
	/// </summary>
	IEnumerator textPopUp(GameObject obj)
	{
		yield return new WaitForSeconds(0.5f);
		iTween.ScaleTo(obj, iTween.Hash("x", 1.5f, "y", 1.5f, "time", 1.5, "easeType", iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds(3.5f);
		obj.SetActive(false);
		texts.SetActive(false);
	}

	/// <summary>
	/// The sound and happy face start at once. After 1.4 s the ping-pong scale is stopped, the
	/// drops particle is moved to the dropper rect and played, and the dropper's animation end is
	/// routed to oneyeRednessCompleted.
	/// </summary>
	IEnumerator dropperAnimationStrt()
	{
		GameObject.Find("droperSound").GetComponent<AudioSource>().Play();
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_exphappy_03");
		GameObject.Find("alvinHappy").GetComponent<AudioSource>().Play();
		GameObject.Find("drops").transform.renderer.sortingOrder = 100;
		yield return new WaitForSeconds(1.4f);
		iTween.Stop(GameObject.Find("eyeDropper"));
		GameObject.Find("drops").transform.position  = eyeDropperrect.transform.position ;
		GameObject.Find("drops").GetComponent<ParticleSystem>().Play();
		GameObject.Find("eyeDropper").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("eyeDropper").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = oneyeRednessCompleted;

	}

	/// <summary>
	/// Runs after each drop. It clears the redness of every eye whose flag is set, so the second
	/// call clears both eyes again. It resets the dropper's position and sprite and re-adds Drag
	/// for the other eye. Only when both flags are true does it set beyeRedness and flash
	/// eyedroppertext.
	/// </summary>
	void oneyeRednessCompleted(tk2dSpriteAnimator arg1, tk2dSpriteAnimationClip arg2)
	{
		if(GameManager.Instance.brightEyeDrop){
			GameObject.Find("p_rightEyeRedness").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			moveOutScene(GameObject.Find("eyeDropInd"));
		}
		if(GameManager.Instance.bleftEyeDrop){
			GameObject.Find("p_leftEyeRedness").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
			moveOutScene(GameObject.Find("eyeDropInd"));
		}
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_expweteyes_03");
		GameObject.Find("alvinCrying").GetComponent<AudioSource>().Play();
		GameObject.Find("eyeDropper").transform.position = new Vector2(0.561668f, -3.559362f);
		GameObject.Find("eyeDropper").GetComponent<tk2dSprite>().spriteId = GameObject.Find("eyeDropper").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_ani_eyedropper1");
		GameObject.Find("eyeDropper").AddComponent<Drag>();

		if((GameManager.Instance.brightEyeDrop)&& (GameManager.Instance.bleftEyeDrop)){
				GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
				GameManager.Instance.beyeRedness= true;
				StartCoroutine(treatmentChartAnim(GameObject.Find("eyedroppertext")));
		}
	}
	
	/// <summary>
	/// After 1.4 s it returns the tissue, hides the flue and flashes the chart; 1 s later it resets
	/// the face. After 10 s more it restores the flue, re-adds Drag and clears bfluCleaner, which
	/// reopens the tissue zone and stops the per-frame tissueInd slide.
	/// </summary>
	IEnumerator fluCleanesUp()
	{
		yield return new WaitForSeconds(1.4f);

		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_exphappy2_03");
		GameObject.Find("tissue").transform.position = Drag.setPosOnUP;
		StartCoroutine(treatmentChartAnim(GameObject.Find("tissuetext")));
		GameObject.Find ("flue").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();


		yield return new WaitForSeconds(1f);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_expweteyes_03");

		yield return new WaitForSeconds(10f);
		
		GameObject.Find ("tissue").AddComponent<Drag>();
		GameObject.Find ("flue").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameManager.Instance.bfluCleaner=false;
	}
	/// <summary>
	/// After 5 s it swaps the heart sprite and moves the drip out. After 1 s more it shows the
	/// filler again, plays the crying face, shrinks the heart and flashes driptext.
	/// </summary>
	IEnumerator heartRecovery()
	{
		yield return new WaitForSeconds(5f);

		GameObject.Find("heart").GetComponent<tk2dSprite>().spriteId = GameObject.Find("heart").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_heart");
		GameObject.Find("drip").transform.position  = new Vector2(-4.038054f, 2.067566f);

		
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_exphappy2_03");
		GameObject.Find("alvinHappy").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1f);

		GameObject.Find("heartfiller").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_expweteyes_03");
		GameObject.Find("alvinCrying").GetComponent<AudioSource>().Play();
		iTween.ScaleTo(GameObject.Find("heart"), iTween.Hash("x",0.3,"y",0.3,"time",1.0));
		GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
		StartCoroutine(treatmentChartAnim(GameObject.Find("driptext")));
		
		yield return new WaitForSeconds(0.5f);
		// The heart is deactivated 6.5 s after the drop; the heart zone does not fire again,
		// because bheartFiller stays true.
		GameObject.Find("heart").SetActive(false);
	}

	/// <summary>
	/// For each pimple: plays the bud animation, shows the dummy bud again after 1 s, and 6 s later
	/// sends the used bud down to y -6 over 10 s while spinning it. The all-three check runs at
	/// that 7 s mark. Example: pimples treated at 0, 2 and 3 s give checks at 7, 9 and 10 s, and
	/// the first copy already sees all three flags.
	/// </summary>
	IEnumerator dummYcottonBudVisiblty(GameObject spr)
	{
		GameObject.Find("antisepticSound").GetComponent<AudioSource>().Play();
		spr.GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds(1f);
		dummycottonBud.SetActive(true);
		yield return new WaitForSeconds(6f);
		iTween.MoveTo(spr, iTween.Hash("y",-6f,"time",10));
		iTween.RotateTo(spr, iTween.Hash("z", 700f, "speed", 80.0f, "time", 6f));

		if(bpimple1 && bpimple2 && bpimple3){
			// Clearing bpimple1 makes the all-three test false for any later copy, so the
			// completion steps play once; bantisepticDone then keeps the first zone shut.
			bpimple1 = false;
			GameManager.Instance.bantisepticDone = true;
			GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_exphappy2_03");
			GameObject.Find("alvinHappy").GetComponent<AudioSource>().Play();
			yield return new WaitForSeconds(0.5f);

			// The same chart timeline as treatmentChartAnim, written out inline for antiseptictext
			// and ending with the sad sound.
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x", 0, "y", 0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			GameObject.Find ("antiseptictext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
			yield return new WaitForSeconds(1f);
			
			GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().Play();
			
			yield return new WaitForSeconds(1.4f);
			
			iTween.MoveTo(GameObject.Find("treatmentChart"), iTween.Hash("x", 7f, "y", 0, "time", 0.5, "easeType", iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds(0.8f);
			
			GameObject.Find ("antiseptictext").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
			GameObject.Find("hand").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
			GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc1_img_expweteyes_03");
			GameObject.Find("alvinsad").GetComponent<AudioSource>().Play();

		}
	}

	/// <summary>
	/// Ignored while isToolMoved is set. Cases 2 to 5 slide two of tool1..tool3 to fixed x
	/// positions and change which paging buttons are visible. Both tweens call changeBol, so the
	/// first one to finish clears the lock. Values not listed do nothing.
	/// </summary>
	void btnFunction(int i)
	{
		if (!isToolMoved) {
						switch (i) {
						case 2:
								isToolMoved = true;
								Debug.Log ("2");
								topBtn.SetActive (true);
								topBtn1.SetActive (false);
								BckBtn.SetActive (false);
								BckBtn1.SetActive (false);
								iTween.MoveTo (GameObject.Find ("tool1"), iTween.Hash ("x", -0.51113987, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								iTween.MoveTo (GameObject.Find ("tool2"), iTween.Hash ("x", 6.007062, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								break;
						
						case 3:
								isToolMoved = true;
								Debug.Log ("3");
								topBtn1.SetActive (true);
								BckBtn1.SetActive (false);
								BckBtn.SetActive (true);
								iTween.MoveTo (GameObject.Find ("tool2"), iTween.Hash ("x", -4.31113987, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								iTween.MoveTo (GameObject.Find ("tool3"), iTween.Hash ("x", 6.007062, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));

								break;
						
						case 4:
								isToolMoved = true;
								iTween.MoveTo (GameObject.Find ("tool1"), iTween.Hash ("x", -7.13106, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								iTween.MoveTo (GameObject.Find ("tool2"), iTween.Hash ("x", -4.41113987, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								topBtn.SetActive (false);
								topBtn1.SetActive (true);
								BckBtn.SetActive (true);
								Debug.Log ("4");
								break;
						
						case 5:
								isToolMoved = true;
								iTween.MoveTo (GameObject.Find ("tool2"), iTween.Hash ("x", -13.13106, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								iTween.MoveTo (GameObject.Find ("tool3"), iTween.Hash ("x", -9.41113987, "time", 0.5, "easeType", iTween.EaseType.linear, "onComplete", "changeBol", "onCompleteTarget", this.gameObject));
								topBtn.SetActive (false);
								topBtn1.SetActive (false);
								BckBtn1.SetActive (true);
								BckBtn.SetActive (false);
								Debug.Log ("5");
								break;
						
						// Case 10 sets the lock with no changeBol callback, so every later call to
						// btnFunction is ignored, including 11. It hides backScene and fscene,
						// destroys tb and tweens finalScene in.
						case 10:
								isToolMoved = true;
								GameObject.Find ("backScene").SetActive (false);

								fscene.SetActive (false);
								Destroy (GameObject.Find ("tb"));

								iTween.MoveTo (GameObject.Find ("finalScene"), iTween.Hash ("x", -0.03533721, "y", 3.081883, "time", 2.0, "easeType", iTween.EaseType.easeInOutElastic));
						
						
								GameManager.Instance.loadADObj();
								GameManager.Instance.obj.Call("showChartboost");
								break;
					

						// Case 11 leaves the lock untouched and loads scene index 2.
						case 11:
								GameObject.Find ("backScene").SetActive (false);
								Application.LoadLevel (2);
								break;
						}
				}
		}

		/// <summary>
		/// Reached by name through iTween's onComplete from each paging tween.
		/// </summary>
		void changeBol(){
				isToolMoved = false;
		}
	/// <summary>
	/// Slides obj to x -1.442778 over 0.5 s, three units right of where moveOutScene sends it.
	/// </summary>
	void movetoScene(GameObject obj)
	{
		iTween.MoveTo(obj, iTween.Hash("x", -1.442778, "time", 0.5, "easeType", iTween.EaseType.linear));



	}
	void moveOutScene(GameObject obj)
	{
		iTween.MoveTo(obj, iTween.Hash("x", -4.442778, "time", 0.5, "easeType", iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Plays the button sound for any value. Then 101 sets the sticker dialog fields, 102 asks
	/// GameManager.obj to show an alert whose first two arguments are exitGame and Penguine, and
	/// 103 destroys bgsound and loads scene 1.
	/// </summary>
	void finalSceneBtnAction(int i)
	{
		GameObject.Find("btnSound").GetComponent<AudioSource>().Play();
		switch(i)
		{
		case 101:
			Debug.Log("stickers");
			GameManager.Instance.isStickerDialogClicked=true;
			GameManager.Instance.s_DialogObjectName="Stickers";
			break;
		case 102:
			Debug.Log("replay");
			GameManager.Instance.EnableRateUs = true;
			GameManager.Instance.obj.Call("showAlert","exitGame","Penguine","Are you sure you want to exit ?");
			break;
		case 103:
			Debug.Log("home");
			GameManager.Instance.EnableRateUs = true;
			Destroy(GameObject.Find("bgsound"));
			Application.LoadLevel(1);
			break;
		}
		
	}
	/// <summary>
	/// Public, and its name matches the string passed in case 102. It destroys bgsound before
	/// loading scene 2; the message argument is not read.
	/// </summary>
	public void exitGame(string message){
		Debug.Log("inside the exitGame");

		Destroy(GameObject.Find("bgsound"));
		Application.LoadLevel(2);
	}
}
