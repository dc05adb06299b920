/*
 * Runs the splash screen. It counts launches in PlayerPrefs, starts the ad SDK, flies the
 * helicopter in and bobs it, then loads scene 1 after six seconds.
 */
using UnityEngine;
using System.Collections;

public class Splash : MonoBehaviour {
	// Use this for initialization
	IEnumerator Start () {
		int ratingValue = PlayerPrefs.GetInt ("rating_dialog", 0);
		// A first launch reads the default 0 and stores 1.
		ratingValue++;
		PlayerPrefs.SetInt ("rating_dialog", ratingValue);
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		GameObject.Find ("IceOneParticle").renderer.sortingOrder = 9;
		GameObject.Find ("IceTwoParticle").renderer.sortingOrder = 9;
		iTween.MoveTo (GameObject.Find ("Helicoptor"), iTween.Hash ("x", -1.169773, "easeType", iTween.EaseType.linear, "time", 2,  "oncomplete", "HelicoptorMovementComp", "oncompletetarget", this.gameObject));
		// The wait runs alongside the tweens; the bobbing lasts until this load.
		yield return new WaitForSeconds (6);
		Application.LoadLevel (1);
	}

	void HelicoptorMovementComp() {
		// Ping-pong bob on y with no oncomplete.
		iTween.MoveTo (GameObject.Find ("Helicoptor"), iTween.Hash ("y", 1.378764, "easeType", iTween.EaseType.linear, "time", 1.5, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
