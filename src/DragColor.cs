/*
 * Paints by dragging: each drag frame spawns a copy of P_DepthMask under Ps_MaskClone near the
 * pointer and keeps the SoundPaint audio running, and release plays the BallParticle system.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragColor : MonoBehaviour
{
	#region Members
	private Vector3 screenPoint;
	private Vector3 offset;
	
	public GameObject MaskClones;
	public GameObject MaskObject;
	#endregion
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	#region Implementation
	void OnMouseDown()
	{
		// Both references are looked up by name on each press, overwriting whatever was set in the
		// inspector.
		MaskClones = GameObject.Find("Ps_MaskClone");
		MaskObject = GameObject.Find("P_DepthMask");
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

		if(!GameObject.Find("SoundPaint").audio.isPlaying){
			GameObject.Find("SoundPaint").audio.Play();
		}
		// The clone is placed at one offset and then moved to another, so only the second, 0.2
		// left and 0.35 down at z 0, takes effect; clones build up, as none are removed here.
		GameObject clone = (GameObject)Instantiate(MaskObject, new Vector3(curPosition.x- 0.55f ,curPosition.y - 0.25f,0), Quaternion.identity);
		clone.transform.parent = MaskClones.transform;
		clone.transform.position = new Vector3(curPosition.x - 0.2f ,curPosition.y - 0.35f,0);
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp(){

		GameObject.Find("BallParticle").GetComponent<ParticleSystem>().Play();
		Screen.showCursor = true;
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
	#endregion
}
