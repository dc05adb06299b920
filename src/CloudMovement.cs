using UnityEngine;

public class CloudMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// One 30 second move to x 12.78; it does not loop.
		iTween.MoveTo(gameObject,iTween.Hash("x",12.78f,"easeType",iTween.EaseType.linear,"time",30f));
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
