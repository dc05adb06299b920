using UnityEngine;

public class ArrowEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {


		// Tilts 5 degrees first, then pulses the scale toward 0.98 and back forever.
		gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.ScaleTo(gameObject,iTween.Hash("x",0.98,"loopType",iTween.LoopType.pingPong,"speed",0.1f,"easeType",iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
