/*
 * Moves the object linearly to (finalx, finaly) over time seconds, then snaps it to (initialx,
 * initialy) and repeats.
 */
using UnityEngine;
using System.Collections;

public class CloudEffect : MonoBehaviour {

	public float time;
	public float initialx;
	public float initialy;
	public float finalx;
	public float finaly;

	// Use this for initialization
	void Start () {


		moveLeft();
	       
	}

	void moveLeft()
	{
		StartCoroutine(reposition());
		iTween.MoveTo(gameObject,iTween.Hash("x",finalx,"y",finaly,"time",time,"easeType",iTween.EaseType.linear));
	}

	IEnumerator reposition()
	{
		yield return new WaitForSeconds(time);
		// Assigning a Vector2 sets z to 0.
		gameObject.transform.position=new Vector2(initialx,initialy);
		moveLeft();
	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
