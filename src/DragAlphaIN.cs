/*
 * Drags an object with the mouse and, while its position is strictly inside the rectangle minX to
 * maxX by minY to maxY, fades spr in by raising alphaVar 0.005 per drag frame. Once the value
 * passes 1 it latches, stops the sound, plays the stars and sends actionName to targetObject.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragAlphaIN : MonoBehaviour
{
	#region Members
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
	public string actionName;
	public tk2dSprite spr;
	public AudioSource sound;
	public ParticleSystem stars;
	public GameObject targetObject;
	/// <summary>
	/// Latched on completion, so the fade-in and message happen once per component instance.
	/// </summary>
	private bool chk;
	private float alphaVar;
	private Vector3 screenPoint;
	private Vector3 offset;
	#endregion
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	#region Implementation
	void OnMouseDown()
	{
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Screen.showCursor = false;

		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
		
		if (gameObject.transform.position.x > minX) 
		{
			if (gameObject.transform.position.y > minY) 
			{
				if (gameObject.transform.position.x < maxX) 
				{
					if (gameObject.transform.position.y < maxY) 
					{
						if(!chk)
						{
							if(alphaVar > 1)
							{
								chk = true;
								sound.Stop();
								stars.Play();
								alphaVar = 1f;
									
						if(targetObject)
							if(!actionName.Equals(string.Empty))
						targetObject.SendMessage(actionName);
							}
							else
							{
								// About 200 drag frames inside the rectangle pass before the
								// counter exceeds 1.
								alphaVar = alphaVar + 0.005f;

					if(!sound.isPlaying){
						sound.Play();
					}
								// Alpha rises with the counter here, starting from 0, so the
								// sprite fades in rather than out.
								spr.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,0f+alphaVar);
							}
						}
					}
				}
			}
		}
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp(){
		Screen.showCursor = true;
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}

#endregion
}
