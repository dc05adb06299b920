/*
 * Drags a tool. While the tool is inside an inspector-set rectangle, each drag frame fades a
 * target sprite a little more and keeps a sound playing. Once the fade passes full, it stops the
 * sound, plays a star particle effect and sends actionName to targetObject one time. On release
 * the tool snaps back to its start and an indicator slides out.
 */
using System;
using System.Collections;
using UnityEngine;
[RequireComponent (typeof (BoxCollider))]
public class DragAlphaDEC : MonoBehaviour {
   
	/// <summary>
	/// Bounds in world units for the dragged object's position; all four tests are strict, so a
	/// position exactly on an edge does not count.
	/// </summary>
	public float minX;
	public float minY;
	public float maxX;
	public float maxY;
   
    public static Vector2 setPosOnUP;

    public string actionName;
    public tk2dSprite spr;
    public bool toolAnimation;
    public AudioSource sound;
    public ParticleSystem stars;
    public GameObject targetObject;
    /// <summary>
    /// Latches true once the fade completes and is never reset here, so the completion step runs at
    /// most once per instance.
    /// </summary>
    private bool chk = false;
    /// <summary>
    /// Fade progress; the sprite's alpha is 1 minus this value.
    /// </summary>
    float alphaVar = 0.0f;
    
	private Vector3 screenPoint;
	private Vector3 offset;

	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
    
    void OnMouseDown()
    {
    	transform.renderer.sortingOrder = 20;
        // Stars get order 200 so they draw above the held tool at 20.
        stars.transform.renderer.sortingOrder = 200;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
        Screen.showCursor  =false;
        setPosOnUP = gameObject.transform.position;
        if ( ActionDownEvent != null )
				    ActionDownEvent();
            
    }
    void OnMouseDrag()
    {
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 currentPostion = Camera.main.ScreenToWorldPoint (currentScreenPoint) + offset;
        transform.position = currentPostion;



        if (gameObject.transform.position.x > minX)
        {
            if (gameObject.transform.position.y > minY)
            {
                if (gameObject.transform.position.x < maxX)
                {
                    if (gameObject.transform.position.y < maxY)
                    {
                        if (chk == false)
                        {

                            // Each in-bounds drag frame adds 0.005, so about 200 such frames are
                            // needed before this passes 1.0. Frames outside the rectangle add
                            // nothing but keep the progress made.
                            if (alphaVar > 1.0f)
                            {
                                chk = true;
                                sound.Stop();
                                stars.Play();
                                alphaVar = 1.0f;

                                // The message is sent only when a target is assigned and
                                // actionName is not empty.
                                if (targetObject && !actionName.Equals(string.Empty))
                                {
                                    targetObject.SendMessage(actionName);
                                }
                                
                            }
                            else
                            {
                                alphaVar = alphaVar + 0.005f;
                                // Started only when not already playing, so the sound is not
                                // restarted every frame.
                                if (!sound.isPlaying)
                                {
                                    sound.Play();
                                }
                                spr.transform.GetComponent<tk2dSprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f - alphaVar);


                            }

                        }

                    }
                }

            }
        }





        //Toglebtns

        if (transform.name == "dustCleaner" && !GameManager.Instance.bdust)
        {
            // The towel indicator slides in while the dust task flag is unset, on every drag
            // frame.
            movetoScene(GameObject.Find("towelInd"));
        }
        
        if ( ActionMoveEvent != null )
				    ActionMoveEvent();
  
    }

    void OnMouseUp()
    {
        transform.renderer.sortingOrder = 10;

        // Slides the towel indicator out if this is the dust cleaner with its task unfinished, or
        // whenever bdust is set.
        if (transform.name == "dustCleaner" && !GameManager.Instance.bdust)
        {
            moveOutScene(GameObject.Find("towelInd"));
        }
        else
            if (GameManager.Instance.bdust)
        {
            moveOutScene(GameObject.Find("towelInd"));

        }
       
        Screen.showCursor = true;
        gameObject.transform.position = setPosOnUP;
	    if ( ActionUpEvent != null )
				    ActionUpEvent();

    }

    //iTween

    void movetoScene(GameObject obj)
    {

        // Uses the same x targets and timing as Drag's tweens.
        Hashtable tweenList = iTween.Hash("x", -1.442778, "time", 0.5, "easeType", iTween.EaseType.linear);
        iTween.MoveTo(obj, tweenList);
    }

    void moveOutScene(GameObject obj)
    {
        Hashtable tweenList = iTween.Hash("x", -4.442778, "time", 0.5, "easeType", iTween.EaseType.linear);
        iTween.MoveTo(obj, tweenList);
    }
   

   

   

}
