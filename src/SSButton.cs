/*
 * Makes a tk2d sprite act as a tap button: each frame, a mouse release inside the sprite's screen
 * rectangle raises TouchDown_Click_Event. Other scripts, such as tk2dUIDemo5Controller, attach the
 * handlers.
 */
using UnityEngine;
using System;

public class SSButton : MonoBehaviour {
	private tk2dSprite sprite;
	public Sprite texture1, texture2;
	private GameObject obj;
	private MeshRenderer render;
	private iTween.EaseType easeType;
	public  event Action TouchDown_Click_Event;

	private float speed = 10.0f;

	// Use this for initialization
	void Start () {
		Debug.Log ("Second");
		sprite = GetComponent<tk2dSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		// Flips y because Input.mousePosition starts at the bottom left, while the Rect from
		// createRect is measured from the top.
		Vector2 mouseClick = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if(Input.GetMouseButtonDown(0)) {
			if(createRect().Contains(mouseClick)) {
			}
		} 
		else if(Input.GetMouseButtonUp(0)) {
			if(createRect().Contains(mouseClick)) {
				
				// With no subscribers the event is null, so it is skipped.
				if(TouchDown_Click_Event != null)
					TouchDown_Click_Event();
			}
		}
	}

	private Rect createRect() {
		// Centres the rectangle on the sprite's screen position, with width and height taken from
		// the bounds times 100 and passed through Utils.getX and Utils.getY.
		return new Rect(
				Camera.main.WorldToScreenPoint(this.transform.position).x - Utils.getX(sprite.GetBounds().size.x * 100) / 2,
				Screen.height - Camera.main.WorldToScreenPoint(this.transform.position).y - Utils.getY(sprite.GetBounds().size.y * 100) / 2,
				Utils.getX(sprite.GetBounds().size.x * 100),
				Utils.getY(sprite.GetBounds().size.y * 100)
			);
	}
		

}
