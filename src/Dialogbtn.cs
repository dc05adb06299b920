/*
 * Turns left-mouse presses on a tk2dSprite into events. On each press or release, it checks
 * whether the pointer lies in a screen rectangle around the sprite. A press inside raises
 * TouchDown_Click_Event, and a release inside raises the int event with nameOfParent.
 */
using UnityEngine;
using System;

public class Dialogbtn : MonoBehaviour {

	private tk2dSprite sprite;

	public int nameOfParent;

	public Sprite texture1;
	public Sprite texture2;

	private GameObject obj;

	private MeshRenderer render;

	private iTween.EaseType easeType;

	private float speed =10;

	public event Action<int> TouchDown_Click_Event_with_int_params;

	public event Action TouchDown_Click_Event;

	void Start () {

		sprite=this.GetComponent<tk2dSprite>();

	}


	
	void Update () {
	


		// Y is flipped so the mouse position uses the top-left origin that createRect assumes.
		Vector2 pos=new Vector2(Input.mousePosition.x,Screen.height-Input.mousePosition.y);

		if(Input.GetMouseButtonDown(0))
		{
			if(createRect().Contains(pos))
			{
				if(TouchDown_Click_Event!=null)
					TouchDown_Click_Event();

			}
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Releases are tested on their own, so a press that starts outside but ends inside
			// still fires.
			if(createRect().Contains(pos))
			{
				if(TouchDown_Click_Event_with_int_params!=null)
					TouchDown_Click_Event_with_int_params(nameOfParent);

			}
		
		}
	}


	private Rect createRect()
	{
		// The rectangle is centred on the sprite's screen point, with its size taken from bounds
		// times 100 through Utils.getX and Utils.getY.
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(sprite.GetBounds().size.x*100f)/2f,Screen.height-  Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(sprite.GetBounds().size.y*100f)/2f,Utils.getX(sprite.GetBounds().size.x*100f),Utils.getY(sprite.GetBounds().size.y*100f));
	}
}
