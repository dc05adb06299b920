/*
 * Plays a rescue cutscene as a chain of iTween moves, where each move's oncomplete names the next
 * method on this object. The helicopter flies in and descends, picks the character up, rises while
 * the background scrolls, descends again and drops the character, then flies off before a scene is
 * loaded for the rescued character. The step methods are reached only as string messages, so
 * renaming one breaks the chain silently. Every object is looked up by name with GameObject.Find
 * at each step.
 */
using UnityEngine;

public class CharMoving : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Picks the sprite by rescue index, e.g. CharacterForRescue 2 gives "char_2".
		GameObject.Find ("Character").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Character").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("char_" + GameManager.Instance.CharacterForRescue));
		if (GameManager.Instance.CharacterForRescue == 1) {
			// Only character 1 is shrunk to 0.45 of full size.
			GameObject.Find ("Character").GetComponent<tk2dSprite> ().scale = new Vector2(0.45f,0.45f);
		}
		// oncompletetarget points the callback at this object; without it iTween would send
		// MoveHelicopterDown to the helicopter, which has no such method.
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("x", -0.318553, "easeType", iTween.EaseType.linear, "time", 1.5, "oncomplete", "MoveHelicopterDown", "oncompletetarget", this.gameObject));
		GameManager.Instance.loadADObj ();
		// Each file here calls loadADObj before using GameManager.Instance.obj.
		GameManager.Instance.obj.Call ("showAlert");
	}

	void MoveHelicopterDown() {
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("y", -0.9417326, "easeType", iTween.EaseType.linear, "time", 2, "oncomplete", "MoveHelicopterUp", "oncompletetarget", this.gameObject));
	}

	void MoveHelicopterUp() {
		GameObject.Find ("helecopterPickSound").GetComponent<AudioSource>().Play();
		// Parenting the character to the helicopter makes the next rise carry it along.
		GameObject.Find ("Character").transform.parent = GameObject.Find ("Helicopter").transform;
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("y", 1.315284, "easeType", iTween.EaseType.linear, "time", 1, "oncomplete", "MoveBg", "oncompletetarget", this.gameObject));
	}

	void MoveBg() {
		iTween.MoveTo (GameObject.Find ("Bg"), iTween.Hash ("x", -4.78, "easeType", iTween.EaseType.linear, "time", 4, "oncomplete", "MoveHeliDownAgain", "oncompletetarget", this.gameObject));
		// This looping x sway has no oncomplete and keeps running until EndITween stops it; the
		// 4-second Bg move drives the next step.
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("x", -0.2007631, "easeType", iTween.EaseType.linear, "time", 2.5, "loopType", iTween.LoopType.pingPong));
	}

	void MoveHeliDownAgain() {
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("y", -0.9417326, "easeType", iTween.EaseType.linear, "time", 2.5, "oncomplete", "LeaveCharacter", "oncompletetarget", this.gameObject));

	}

	void LeaveCharacter() {
		GameObject.Find ("helecopterPickSound").GetComponent<AudioSource>().Play();
		GameObject.Find ("SnowFireworks").renderer.sortingOrder = 10;
		GameObject.Find ("SnowFireworks").GetComponent<ParticleSystem>().Play();
		// Moving the character under MovingCharacter leaves it behind when the helicopter rises.
		GameObject.Find ("Character").transform.parent = GameObject.Find ("MovingCharacter").transform;
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("y", 1.315284, "easeType", iTween.EaseType.linear, "time", 1, "oncomplete", "MoveHelicopterAway", "oncompletetarget", this.gameObject));
	}

	void MoveHelicopterAway() {
		iTween.MoveTo (GameObject.Find ("Helicopter"), iTween.Hash ("x", 12.78, "easeType", iTween.EaseType.linear, "time", 2, "oncomplete", "EndITween", "oncompletetarget", this.gameObject));
	}

	void EndITween() {
		// Stops the looping sway and any Bg tween before the scene changes.
		iTween.Stop (GameObject.Find ("Helicopter"));
		iTween.Stop (GameObject.Find ("Bg"));

		// Maps character 1→scene 4, 2→6, 3→5, 4→7; any other value loads nothing.
		switch (GameManager.Instance.CharacterForRescue) {
		case 1: Application.LoadLevel (4);
			break;
		case 2: Application.LoadLevel (6);
			break;
		case 3: Application.LoadLevel (5);
			break;
		case 4: Application.LoadLevel (7);
			break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
