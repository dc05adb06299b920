/*
 * Coroutines and small handlers that play the reaction after each treatment step. Most of them set
 * a completion flag on GameManager.Instance, swap the sprite on the "Expression" object, and play
 * a sound. They then slide "treatmentChart" in to x=0 while a step-specific text sprite is made
 * visible, play the "hand" animation, and slide the chart back out to x=7. Every scene object is
 * looked up by exact name through GameObject.Find at each use, so the scene must hold active
 * objects with those names or the chained GetComponent call throws. Calling an IEnumerator method
 * alone runs none of its body; it has to be passed to StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using TouchScript;
using TouchScript.Gestures;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ActionHandler : MonoBehaviour {
	
	
	
	/// <summary>
	/// The full sequence lasts 0.5 + 1.0 + 1.4 + 0.8 = 3.7 seconds. Each chart tween takes 0.5
	/// seconds, so the 1.0 and 0.8 second waits after a move let the tween settle before the next
	/// step.
	/// </summary>
	IEnumerator dustremoval()
	{
		// The flag is set before the first yield, so it already holds even if the coroutine is
		// stopped partway through.
		GameManager.Instance.bdust=true;
		Debug.Log ("simsim");
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_exphappy2_03");
		GameObject.Find ("alvinHappy").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		// easeInOutElastic overshoots and springs around the target, which is x=0 here.
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",0,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		// Alpha 1 shows the step's text only while the chart is on screen.
		GameObject.Find ("toweltext").GetComponent<tk2dSprite>().color = new Color (1,1,1,1);
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds (1.4f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",7f,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds (0.8f);
		// Alpha 0 hides the text again once the chart has slid back out.
		GameObject.Find ("toweltext").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		// StopAndResetFrame returns the hand to its first frame, so the next Play in any of these
		// sequences starts from the beginning.
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_expweteyes_03");
		GameObject.Find ("alvinCrying").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Same timing and steps as dustremoval, but it sets bdryerDone and shows "dryertext".
	/// </summary>
	IEnumerator defrostDone()
	{
		GameManager.Instance.bdryerDone=true;
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_exphappy2_03");
		GameObject.Find ("alvinHappy").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",0,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		GameObject.Find ("dryertext").GetComponent<tk2dSprite>().color = new Color (1,1,1,1);
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds (1.4f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",7f,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("dryertext").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_expweteyes_03");
		GameObject.Find ("alvinCrying").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Same sequence again, setting bcream and showing "creamtext".
	/// </summary>
	IEnumerator postCreamAction()
	{
		GameManager.Instance.bcream=true;
		Debug.Log ("simsim");
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_exphappy2_03");
		GameObject.Find ("alvinHappy").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",0,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		GameObject.Find ("creamtext").GetComponent<tk2dSprite>().color = new Color (1,1,1,1);
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds (1.4f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",7f,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("creamtext").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_expweteyes_03");
		GameObject.Find ("alvinCrying").GetComponent<AudioSource>().Play();
	}
	
	/// <summary>
	/// Being static, it needs no ActionHandler instance and can be handed to any MonoBehaviour's
	/// StartCoroutine. Unlike its siblings, it sets no GameManager flag.
	/// </summary>
	public static IEnumerator postBandage()
	{
		Debug.Log ("simsim");
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_exphappy2_03");
		GameObject.Find ("alvinHappy").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",0,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		GameObject.Find ("bandagetext").GetComponent<tk2dSprite>().color = new Color (1,1,1,1);
		yield return new WaitForSeconds (1.0f);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds (1.4f);
		iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",7f,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
		yield return new WaitForSeconds (0.8f);
		GameObject.Find ("bandagetext").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc1_img_expweteyes_03");
		// GameObject.Find returns only active objects, so after this line any later lookup of
		// "dummyBandage" returns null.
		GameObject.Find ("dummyBandage").SetActive(false);
		GameObject.Find ("alvinCrying").GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Only the second call shows the chart. With towelCount at 0 and btowelbear false, the first
	/// call raises the count to 1 and only swaps the expression. The second call reaches 2, sets
	/// btowelbear and runs the chart sequence.
	/// </summary>
	IEnumerator postTowelDone()
	{
		GameManager.Instance.towelCount++;
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc2_img_explaughing_03");
		yield return new WaitForSeconds (1.4f);
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("sc2_img_expcrying_03");

		// Equality, not >=, so the flag is set only on the call that brings the count to exactly
		// 2.
		if(GameManager.Instance.towelCount==2)
		{
			GameManager.Instance.btowelbear=true;
		}
		// btowelbear is never cleared in this class, so every call after it is set also replays
		// the chart sequence.
		if(GameManager.Instance.btowelbear)
		{
			iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",0,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
			GameObject.Find ("towelText").GetComponent<tk2dSprite>().color = new Color (1,1,1,1);
			yield return new WaitForSeconds (1.0f);
			GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().Play();
			yield return new WaitForSeconds (1.4f);
			iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",7f,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds (0.8f);
			GameObject.Find("towelText").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		}
	}

	/// <summary>
	/// A towel variant with no counter, so the chart is shown on the first call.
	/// </summary>
	IEnumerator postTowelDoneSeal()
	{

		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("seal_expression2_03");
		yield return new WaitForSeconds (1.4f);
		GameObject.Find ("Expression").GetComponent<tk2dSprite> ().spriteId = GameObject.Find ("Expression").GetComponent<tk2dSprite> ().GetSpriteIdByName ("seal_expression1_03");
		GameManager.Instance.btowelSeal=true;
		// The flag is set just above, so this branch runs on every call.
		if(GameManager.Instance.btowelSeal)
		{
			iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",0,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
			GameObject.Find ("towelText").GetComponent<tk2dSprite>().color = new Color (1,1,1,1);
			yield return new WaitForSeconds (1.0f);
			GameObject.Find ("hand").GetComponent<tk2dSpriteAnimator>().Play();
			yield return new WaitForSeconds (1.4f);
			iTween.MoveTo(GameObject.Find("treatmentChart"),iTween.Hash("x",7f,"y",0,"time",0.5,"easeType",iTween.EaseType.easeInOutElastic));
			yield return new WaitForSeconds (0.8f);
			GameObject.Find ("towelText").GetComponent<tk2dSprite>().color = new Color (1,1,1,0);
		}
	}		

	/// <summary>
	/// obj is hidden only after the 1.4 second wait, so the sound is already playing when a null
	/// obj fails.
	/// </summary>
	public static IEnumerator postBandage2(GameObject obj)
	{
		GameObject.Find("mrcrySound").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (1.4f);
		obj.SetActive(false);
	}
	/// <summary>
	/// These three handlers only set a flag and return at once, with no animation. dryerDone here
	/// is a separate field from the bdryerDone set by defrostDone.
	/// </summary>
	void postDryer()
	{
		GameManager.Instance.dryerDone=true;
	}
	void duster()
	{
		GameManager.Instance.dusterDone = true;
	}
	void postLongBrush()
	{
		GameManager.Instance.longbrushDone=true;
	}
}
