/*
 * Lets the player drag a tool with the mouse and fade out up to nine overlay sprites while a
 * tested point sits inside each one. The tested point is the rectSpr marker for the first two
 * sprites and the tool itself for the rest. Each drag frame raises a per-sprite counter and writes
 * it as falling alpha. Once the counter passes 1, that sprite latches, the stars play, the loop
 * sound stops and actionName is sent to targetObject. A press raises the sorting order and stores
 * the start position, and a release restores both. Depending on the tool's GameObject name,
 * indicators are tweened in while dragging and out on release, and animations or smoke are started
 * and stopped.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragAlphaDECMulti : MonoBehaviour
{
	#region Members
	/// <summary>
	/// Its position, not the dragged object's, is tested against spr1 and spr2; spr3 to spr9 are
	/// tested against this object's own position.
	/// </summary>
	public tk2dSprite rectSpr;
	public string actionName;
	/// <summary>
	/// Position captured on press and written back on release, so the tool returns to where it
	/// started.
	/// </summary>
	private Vector2 setPosOnUP;
	/// <summary>
	/// Up to nine sprites to fade; any left null are skipped in the drag checks.
	/// </summary>
	public tk2dSprite spr1;
	public tk2dSprite spr2;
	public tk2dSprite spr3;
	public tk2dSprite spr4;
	public tk2dSprite spr5;
	public tk2dSprite spr6;
	public tk2dSprite spr7;
	public tk2dSprite spr8;
	public tk2dSprite spr9;
	public bool toolAnimation;
	public AudioSource sound;
	public ParticleSystem stars;
	public GameObject targetObject;
	/// <summary>
	/// Latched per sprite once its fade completes, so that sprite stops fading and its completion
	/// effects and message fire only once.
	/// </summary>
	private bool chk1,chk2,chk3,chk4,chk5,chk6,chk7,chk8,chk9;
	/// <summary>
	/// Fade progress per sprite, starting at 0; the sprite's alpha is written as 1 minus this
	/// value, and the value is pinned to 1 on completion.
	/// </summary>
	private float alphaVar1;
	private float alphaVar2;
	private float alphaVar3;
	private float alphaVar4;
	private float alphaVar5;
	private float alphaVar6;
	private float alphaVar7;
	private float alphaVar8;
	private float alphaVar9;

	private Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the pointer at press time, added back each drag frame
	/// so the object keeps its grab point instead of snapping its centre to the pointer.
	/// </summary>
	private Vector3 offset;
	#endregion
	/// <summary>
	/// Each event is raised after its handler's own work, and only when at least one subscriber is
	/// attached.
	/// </summary>
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
	#region Implementation
	void OnMouseDown()
	{	
		// Draw the tool above the scene while held (release resets it to 10), and put the stars at
		// 200 so they show over the tool.
		transform.renderer.sortingOrder = 20;
		stars.transform.renderer.sortingOrder = 200;
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Hides the system cursor during the drag; OnMouseUp shows it again.
		Screen.showCursor = false;
		setPosOnUP = gameObject.transform.position;

		// Name checks pick per-tool effects; the animator and smoke objects are found by scene
		// name on each press, so those named objects must exist in the scene.
		if(transform.name == "longBrush")
			GameObject.Find("longBrush").GetComponent<tk2dSpriteAnimator>().Play();
		// dryerIgloo and dryer both start the same smoke object.
		if(transform.name == "dryerIgloo")
		{
			Debug.Log("dryer particl system");
			GameObject.Find("smoke").GetComponent<ParticleSystem>().Play();
		}
		if(transform.name == "dryer")
		{
			Debug.Log("dryer particl system");
			GameObject.Find("smoke").GetComponent<ParticleSystem>().Play();
		}
		if(ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()
	{
		// Rebuilds the world point each frame at the same depth used on press and re-applies the
		// grab offset.
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;

		// Point-in-box test: the marker must lie strictly between the sprite's position plus half
		// its bounds min and plus half its bounds max on both axes; e.g. a sprite at x 2 with
		// bounds x from -1 to 1 accepts marker x in the open range 1.5 to 2.5.
		if(spr1!=null)
		if (rectSpr.transform.position.x > spr1.transform.position.x + spr1.GetBounds().min.x/2) 
		{
			if (rectSpr.transform.position.y > spr1.transform.position.y + spr1.GetBounds().min.y/2) 
			{
				if (rectSpr.transform.position.x < spr1.transform.position.x + spr1.GetBounds().max.x/2) 
				{
					if (rectSpr.transform.position.y < spr1.transform.position.y + spr1.GetBounds().max.y/2) 
					{
						// After the latch, further drags over this sprite do nothing.
						if(!chk1)
						{
							// Completion is checked before the step, so it triggers on the frame
							// after the counter first exceeds 1; with a 0.02 step that is roughly
							// 50 drag frames inside the box.
							if(alphaVar1 > 1)
							{
								chk1 = true;
								// Completion stops the loop sound, plays the shared stars and pins
								// the counter at 1; the sprite's color is not written here, so it
								// keeps the last alpha set by the else branch.
								sound.Stop();
								stars.Play();
								alphaVar1 = 1f;
								
								// The message goes out once per completed sprite, so with several
								// sprites assigned targetObject receives actionName several times;
								// an empty actionName suppresses it.
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								// Each frame inside the box adds a fixed step; the shared loop
								// sound is played only if it is not already running, so it is not
								// restarted every frame.
								alphaVar1 = alphaVar1 + 0.02f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								// Alpha falls as the counter rises: after 25 steps of 0.02 the
								// sprite is at about 0.5.
								spr1.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar1);
							}
						}
					}
				}
			}
		}
		// spr2 uses the same rectSpr test and 0.02 step as spr1.
		if(spr2!=null)
		if (rectSpr.transform.position.x > spr2.transform.position.x + spr2.GetBounds().min.x/2) 
		{
			if (rectSpr.transform.position.y > spr2.transform.position.y + spr2.GetBounds().min.y/2) 
			{
				if (rectSpr.transform.position.x < spr2.transform.position.x + spr2.GetBounds().max.x/2) 
				{
					if (rectSpr.transform.position.y < spr2.transform.position.y + spr2.GetBounds().max.y/2) 
					{
						if(!chk2)
						{
							if(alphaVar2 > 1)
							{
								chk2 = true;
								sound.Stop();
								stars.Play();
								alphaVar2 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								alphaVar2 = alphaVar2 + 0.02f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr2.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar2);
							}
						}
					}
				}
			}
		}
		// From spr3 on, the test uses this object's own position rather than rectSpr.
		if(spr3!=null)
		if (gameObject.transform.position.x > spr3.transform.position.x + spr3.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr3.transform.position.y + spr3.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr3.transform.position.x + spr3.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr3.transform.position.y + spr3.GetBounds().max.y/2) 
					{
						if(!chk3)
						{
							if(alphaVar3 > 1)
							{
								chk3 = true;
								sound.Stop();
								stars.Play();
								alphaVar3 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								// spr3 fades more slowly, 0.009 per frame, so it needs roughly 112
								// drag frames to exceed 1.
								alphaVar3 = alphaVar3 + 0.009f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr3.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar3);
							}
						}
					}
				}
			}
		}
		if(spr4!=null)
		if (gameObject.transform.position.x > spr4.transform.position.x + spr4.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr4.transform.position.y + spr4.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr4.transform.position.x + spr4.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr4.transform.position.y + spr4.GetBounds().max.y/2) 
					{
						if(!chk4)
						{
							if(alphaVar4 > 1)
							{
								chk4 = true;
								sound.Stop();
								stars.Play();
								alphaVar4 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								// spr4 to spr9 use a 0.005 step, so each needs about 200 drag
								// frames inside its box.
								alphaVar4 = alphaVar4 + 0.005f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr4.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar4);
							}
						}
					}
				}
			}
		}
		if(spr5!=null)
		if (gameObject.transform.position.x > spr5.transform.position.x + spr5.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr5.transform.position.y + spr5.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr5.transform.position.x + spr5.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr5.transform.position.y + spr5.GetBounds().max.y/2) 
					{
						if(!chk5)
						{
							if(alphaVar5 > 1)
							{
								chk5 = true;
								sound.Stop();
								stars.Play();
								alphaVar5 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								alphaVar5 = alphaVar5 + 0.005f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr5.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar5);
							}
						}
					}
				}
			}
		}
		if(spr6!=null)
		if (gameObject.transform.position.x > spr6.transform.position.x + spr6.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr6.transform.position.y + spr6.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr6.transform.position.x + spr6.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr6.transform.position.y + spr6.GetBounds().max.y/2) 
					{
						if(!chk6)
						{
							if(alphaVar6 > 1)
							{
								chk6 = true;
								sound.Stop();
								stars.Play();
								alphaVar6 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								alphaVar6 = alphaVar6 + 0.005f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr6.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar6);
							}
						}
					}
				}
			}
		}
		if(spr7!=null)
		if (gameObject.transform.position.x > spr7.transform.position.x + spr7.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr7.transform.position.y + spr7.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr7.transform.position.x + spr7.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr7.transform.position.y + spr7.GetBounds().max.y/2) 
					{
						if(!chk7)
						{
							if(alphaVar7 > 1)
							{
								chk7 = true;
								sound.Stop();
								stars.Play();
								alphaVar7 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								alphaVar7 = alphaVar7 + 0.005f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr7.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar7);
							}
						}
					}
				}
			}
		}
		if(spr8!=null)
		if (gameObject.transform.position.x > spr8.transform.position.x + spr8.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr8.transform.position.y + spr8.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr8.transform.position.x + spr8.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr8.transform.position.y + spr8.GetBounds().max.y/2) 
					{
						if(!chk8)
						{
							if(alphaVar8 > 1)
							{
								chk8 = true;
								sound.Stop();
								stars.Play();
								alphaVar8 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								alphaVar8 = alphaVar8 + 0.005f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr8.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar8);
							}
						}
					}
				}
			}
		}
		// All nine checks run every frame, so overlapping boxes can fade more than one sprite at
		// once, and the shared sound is stopped when any of them completes.
		if(spr9!=null)
		if (gameObject.transform.position.x > spr9.transform.position.x + spr9.GetBounds().min.x/2) 
		{
			if (gameObject.transform.position.y > spr9.transform.position.y + spr9.GetBounds().min.y/2) 
			{
				if (gameObject.transform.position.x < spr9.transform.position.x + spr9.GetBounds().max.x/2) 
				{
					if (gameObject.transform.position.y < spr9.transform.position.y + spr9.GetBounds().max.y/2) 
					{
						if(!chk9)
						{
							if(alphaVar9 > 1)
							{
								chk9 = true;
								sound.Stop();
								stars.Play();
								alphaVar9 = 1f;
								
								if(targetObject)
									if(!actionName.Equals(string.Empty))
									targetObject.SendMessage(actionName);
							}
							else
							{
								alphaVar9 = alphaVar9 + 0.005f;
								
								if(!sound.isPlaying){
									sound.Play();
								}
								spr9.transform.GetComponent<tk2dSprite>().color = new Color(1,1,1,1f-alphaVar9);
							}
						}
					}
				}
			}
		}

		// While the matching GameManager flag is still false, the tool's indicator is tweened to
		// its on-screen x on every drag frame. towel and towelseal share dustInd, and dryer and
		// dryerIgloo share dryerInd but move it to opposite sides.
		if (transform.name == "creamDrop") 
		{
			if (!GameManager.Instance.bcream) {
				movetoScene(GameObject.Find("creamInd"));
			}
		}
		if (transform.name == "dryer") 
		{
			if (!GameManager.Instance.bdryerDone) {
				movetoScene(GameObject.Find("dryerInd"));
			}
		}
		if (transform.name == "towel") 
		{
			if (!GameManager.Instance.btowelbear) {
				movetoScene(GameObject.Find("dustInd"));
			}
		}
		if (transform.name == "towelseal") 
		{
			if (!GameManager.Instance.btowelSeal) {
				movetoScene(GameObject.Find("dustInd"));
			}
		}
		// The igloo-side tools use the positive-x tween pair instead of the negative one.
		if (transform.name == "dryerIgloo") 
		{
			if (!GameManager.Instance.dryerDone) {
				movetoIgoo(GameObject.Find("dryerInd"));
			}
		}
		if (transform.name == "longBrush") 
		{
			if (!GameManager.Instance.longbrushDone) {
				movetoIgoo(GameObject.Find("longbrushInd"));
			}
		}

		if (transform.name == "smallBrush") 
		{
			if (!GameManager.Instance.dusterDone) {
				movetoIgoo(GameObject.Find("smallbrushInd"));
			}
		}
		if(ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
	}
	
	void OnMouseUp(){
		// Undo the press: sorting order back to 10 and the tool snapped back to its recorded
		// start.
		transform.renderer.sortingOrder = 10;
		gameObject.transform.position = setPosOnUP;

		// Stops and rewinds the brush animation started on press.
		if(transform.name == "longBrush")
			GameObject.Find("longBrush").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
		if(transform.name == "dryer")
		{
			GameObject.Find("smoke").GetComponent<ParticleSystem>().Stop();
		}
		// The loop sound is stopped on every release, whatever the tool.
		sound.Stop();
			if(transform.name == "dryerIgloo")
		{
				Debug.Log("dryer particl system");
				GameObject.Find("smoke").GetComponent<ParticleSystem>().Stop();
				sound.Stop();
		}

		
		// Each pair moves the indicator out when this tool is released unfinished. The else branch
		// tests only the flag, so once bcream is set, any tool's release sends creamInd out again;
		// the same holds for each following pair.
		if (transform.name == "creamDrop" && !GameManager.Instance.bcream) 
		{
			moveOutScene(GameObject.Find("creamInd"));
		}else if(GameManager.Instance.bcream){
			moveOutScene(GameObject.Find("creamInd"));
		}
		if (transform.name == "dryer" && !GameManager.Instance.bdryerDone) 
		{
			moveOutScene(GameObject.Find("dryerInd"));
		}
		else if(GameManager.Instance.bdryerDone)
		{
			moveOutScene(GameObject.Find("dryerInd"));
		}
		if (transform.name == "towel" && !GameManager.Instance.btowelbear) 
		{
			moveOutScene(GameObject.Find("dustInd"));
		}else if(GameManager.Instance.btowelbear){
			moveOutScene(GameObject.Find("dustInd"));
		}
		if (transform.name == "towelseal" && !GameManager.Instance.btowelSeal) 
		{
			moveOutScene(GameObject.Find("dustInd"));
		}
		else if(GameManager.Instance.btowelSeal){
			moveOutScene(GameObject.Find("dustInd"));
		}
		if (transform.name == "dryerIgloo" && !GameManager.Instance.dryerDone) 
		{
			moveOutIgoo(GameObject.Find("dryerInd"));
		}else if(GameManager.Instance.dryerDone){
			moveOutIgoo(GameObject.Find("dryerInd"));
		}
		if (transform.name == "longBrush" && !GameManager.Instance.longbrushDone) 
		{
			moveOutIgoo(GameObject.Find("longbrushInd"));
		}else if(GameManager.Instance.longbrushDone){
			moveOutIgoo(GameObject.Find("longbrushInd"));
		}
		
		if (transform.name == "smallBrush" && !GameManager.Instance.dusterDone) 
		{
			moveOutIgoo(GameObject.Find("smallbrushInd"));
		}else if(GameManager.Instance.dusterDone){
			moveOutIgoo(GameObject.Find("smallbrushInd"));
		}

		
		// The cursor is shown again only after the tweens are queued, and subscribers are notified
		// last.
		Screen.showCursor = true;
		if(ActionUpEvent != null)
		{
			ActionUpEvent();
		}
	}
	/// <summary>
	/// Tweens the indicator over half a second, linearly, to a fixed x; only x is given to MoveTo,
	/// so y and z stay where they are.
	/// </summary>
	private void movetoScene(GameObject obj){

		iTween.MoveTo(obj, iTween.Hash("x",-1.442778,"time",0.5,"easeType",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// The out position sits 3 units further left than the in position.
	/// </summary>
	private void moveOutScene(GameObject obj){
		
		iTween.MoveTo(obj, iTween.Hash("x",-4.442778,"time",0.5,"easeType",iTween.EaseType.linear));
	}
	
	/// <summary>
	/// Mirror of movetoScene on the positive side: in at 1.442778, out at 4.442778.
	/// </summary>
	private void movetoIgoo(GameObject obj){
		iTween.MoveTo(obj, iTween.Hash("x",1.442778,"time",0.5,"easeType",iTween.EaseType.linear));
	}
	
	private void moveOutIgoo(GameObject obj){
		iTween.MoveTo(obj, iTween.Hash("x",4.442778,"time",0.5,"easeType",iTween.EaseType.linear));
	}

#endregion
}
