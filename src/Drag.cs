/*
 * Lets the player drag a tool sprite with the mouse and snaps it back to where it was picked up on
 * release. On press it records the grab offset and start position, draws the tool on top, hides
 * the cursor and starts effects for a few named tools. On each drag frame it follows the mouse
 * and, for each tool name whose GameManager task flag is still unset, slides a matching indicator
 * object in with iTween. On release it restores the position and stops hammer and spray effects.
 * It also slides indicators back out, shows the cursor, and raises ActionDownEvent,
 * ActionMoveEvent and ActionUpEvent along the way.
 */
using System;
using System.Collections;
using UnityEngine;
[RequireComponent (typeof (BoxCollider))]
public class Drag : MonoBehaviour {
    
    bool isChange = false;
    /// <summary>
    /// Static, so every Drag instance shares one saved position; OnMouseDown writes it and
    /// OnMouseUp reads it back. This relies on a press and its release belonging to the same object
    /// before another press overwrites it.
    /// </summary>
    public static Vector2 setPosOnUP;
    


	/// <summary>
	/// Raised at the end of the press handler; the null check lets the event stay without
	/// subscribers.
	/// </summary>
	public event Action ActionDownEvent;
	/// <summary>
	/// Raised once per drag frame, after the indicator checks.
	/// </summary>
	public event Action ActionMoveEvent;
	/// <summary>
	/// Raised on release, after the position has been restored and the cursor shown again.
	/// </summary>
	public event Action ActionUpEvent;


	/// <summary>
	/// Only its z is read, as the depth passed to ScreenToWorldPoint; nothing in this class assigns
	/// it.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Gap between the object and the mouse's world point at press time, so the tool keeps its grab
	/// point instead of centring on the cursor: object at x 2 and mouse at x 1.5 gives 0.5, and
	/// dragging the mouse to x 3 puts the object at 3.5.
	/// </summary>
	private Vector3 offset;

    //surgery
    
    void OnMouseDown()
    {
        // Sorting order 20 draws the held tool above other sprites; OnMouseUp lowers it to 10
        // again.
        transform.renderer.sortingOrder = 20;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x,Input.mousePosition.y, screenPoint.z));
        Screen.showCursor  =false;
        // Start position that OnMouseUp snaps the tool back to.
        setPosOnUP = gameObject.transform.position;
    
        if ( ActionDownEvent != null )
				    ActionDownEvent();

        // The antiseptic plays its spray particles and its own animation only while held;
        // OnMouseUp stops both.
        if (transform.name =="antiSeptic")
        {

            GameObject.Find("antisepticSpray").GetComponent<ParticleSystem>().Play();
            gameObject.GetComponent<tk2dSpriteAnimator>().Play();
            
        }


        if (transform.name == "spoon")
        {
            // Holding the spoon switches the Expression sprite to a laughing frame; releasing it
            // sets a crying frame.
            GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_explaughing_03");
        }
            
    }
    void OnMouseDrag()
    {
		Vector3 currentScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// New position is the mouse's world point plus the grab offset from OnMouseDown.
		Vector3 currentPostion = Camera.main.ScreenToWorldPoint (currentScreenPoint) + offset;
        transform.position = currentPostion;

        // surgery
        if (transform.name == "tissue"  && !GameManager.Instance.bfluCleaner)
        {
            movetoScene(GameObject.Find("tissueInd"));
        }
        if (transform.name == "heartfiller" && !GameManager.Instance.bheartFiller)
        {
            Debug.Log("heartfiller indicatora");
            movetoScene(GameObject.Find("heartInd"));
        }
        if (transform.name == "antiSeptic" && !GameManager.Instance.bantisepticDone)
        {
            movetoScene(GameObject.Find("antisepticInd"));
        }
        if (transform.name == "bandage" && !GameManager.Instance.bbandage)
        {
            movetoScene(GameObject.Find("bandageInd"));
        }
        if (transform.name == "eyeDropper" && !GameManager.Instance.beyeRedness)
        {
            movetoScene(GameObject.Find("eyeDropInd"));
        }
        if (transform.name == "hammer" && !GameManager.Instance.bhammerbear)
        {
            movetoScene(GameObject.Find("iceInd"));
        }
        if (transform.name == "injectionTool" && !GameManager.Instance.binjection)
        {
            movetoScene(GameObject.Find("injectionInd"));
        }

        //hand 


        if (transform.name == "screwPlas" && !GameManager.Instance.nailDone)
        {
           
            movetoScene(GameObject.Find("nailnd"));

        }
        if (transform.name == "spoon" && !GameManager.Instance.bsyrup)
        {

            movetoScene(GameObject.Find("soarThroatInd"));

        }
       
       
        if (transform.name == "hammerseal" && !GameManager.Instance.bhammerSeal)
        {
            Debug.Log("jhammer toch");
            movetoScene(GameObject.Find("hammerInd"));

        }

        if (transform.name == "pinTool" && !GameManager.Instance.bpin)
        {

            movetoScene(GameObject.Find("pimpleInd"));

        }
       
        // Unlike the other checks, this one fires when bfluCleanerSeal is set, so tissue also
        // brings in tissueInd in that case.
        if (transform.name == "tissue" && GameManager.Instance.bfluCleanerSeal)
        {

            movetoScene(GameObject.Find("tissueInd"));

        }
      
        if (transform.name == "Dumybandag" && !GameManager.Instance.bbandageDone)
        {
            movetoScene(GameObject.Find("bandageInd"));

        }

        // The iceCube and spade indicators use the movetoIgoo targets on the positive x side
        // instead of the negative one.
        if (transform.name == "iceCube" && !GameManager.Instance.iceCubeDone)
        {
            
            movetoIgoo(GameObject.Find("icecubeInd"));

        }

        if (transform.name == "spade" && !GameManager.Instance.spadeDone)
        {

            movetoIgoo(GameObject.Find("spadeInd"));

        }


        if ( ActionMoveEvent != null )
				    ActionMoveEvent();
  
    }

    void OnMouseUp()
    {
        transform.renderer.sortingOrder =10;

        // The tool always returns to its start position; it never stays where it was dropped.
        gameObject.transform.position = setPosOnUP;


        // Each hammer's cleanup runs only while its ice is unbroken: once broken, the ice is
        // inactive and Find cannot return it.
        if(transform.name == "hammerseal" && !GameManager.Instance.bhammerSeal)
        {
            GameObject.Find("hammerSound").GetComponent<AudioSource>().Stop();
            GameObject.Find("hammerseal").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
            GameObject.Find("ice").GetComponent<tk2dSpriteAnimator>().Stop();
            GameObject.Find("iceparticale").GetComponent<ParticleSystem>().Stop();

        }

        if (transform.name == "hammer" && !GameManager.Instance.bhammerbear)
            {
                GameObject.Find("hammerSound").GetComponent<AudioSource>().Stop();
                GameObject.Find("hammer").GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
                GameObject.Find("ice").GetComponent<tk2dSpriteAnimator>().Stop();
                GameObject.Find("iceparticale").GetComponent<ParticleSystem>().Stop();

        }

        // Each block slides the indicator out when this tool is released with its task unfinished.
        // Its else branch also slides it out whenever that task's flag is set, whichever Drag
        // object was released. With bbandage set, releasing the spoon still moves bandageInd out.
        if (transform.name == "tissue" && !GameManager.Instance.bfluCleaner)
        {
            moveOutScene(GameObject.Find("tissueInd"));    
        }
        else
        if (GameManager.Instance.bfluCleaner)
        {
            moveOutScene(GameObject.Find("tissueInd"));
        }

        if (transform.name == "heartfiller" && !GameManager.Instance.bheartFiller)
        {
            moveOutScene(GameObject.Find("heartInd"));
        }
        else
        if (GameManager.Instance.bheartFiller)
        {
            moveOutScene(GameObject.Find("heartInd"));
        }

        if (transform.name == "antiSeptic" && !GameManager.Instance.bantisepticDone)
        {
            moveOutScene(GameObject.Find("antisepticInd"));
        }
        else
        if (GameManager.Instance.bantisepticDone)
        {
            moveOutScene(GameObject.Find("antisepticInd"));
        }

        if (transform.name == "bandage" && !GameManager.Instance.bbandage)
        {
            moveOutScene(GameObject.Find("bandageInd"));
        }
        else
        if (GameManager.Instance.bbandage)
        {
            moveOutScene(GameObject.Find("bandageInd"));
        }
        if (transform.name == "eyeDropper" && !GameManager.Instance.beyeRedness)
        {
            moveOutScene(GameObject.Find("eyeDropInd"));
        }
        else
        if (GameManager.Instance.beyeRedness)
        {
            moveOutScene(GameObject.Find("eyeDropInd"));
        }
        if (transform.name == "hammer" && !GameManager.Instance.bhammerbear)
        {
            moveOutScene(GameObject.Find("iceInd"));
        }
        else
        if (GameManager.Instance.bhammerbear)
        {
            moveOutScene(GameObject.Find("iceInd"));
        }
        if (transform.name == "injectionTool" && !GameManager.Instance.binjection)
        {
            moveOutScene(GameObject.Find("injectionInd"));
        }
        else
        if (GameManager.Instance.binjection)
        {
            moveOutScene(GameObject.Find("injectionInd"));
        }

        //hand 


        if (transform.name == "screwPlas" && !GameManager.Instance.nailDone)
        {
            moveOutScene(GameObject.Find("nailnd"));
            
            
        }
        else 
            if
        (GameManager.Instance.nailDone)
        {
            moveOutScene(GameObject.Find("nailnd"));
           
            

        }
        if (transform.name == "spoon" && !GameManager.Instance.bsyrup)
        {

            moveOutScene(GameObject.Find("soarThroatInd"));

        }
        else
        if (GameManager.Instance.bsyrup)
        {
            moveOutScene(GameObject.Find("soarThroatInd"));

        }


        if (transform.name == "hammerseal" && !GameManager.Instance.bhammerSeal)
        {
            moveOutScene(GameObject.Find("hammerInd"));

        }
        else
        if (GameManager.Instance.bhammerSeal)
        {
            moveOutScene(GameObject.Find("hammerInd"));

        }

        if (transform.name == "pinTool" && !GameManager.Instance.bpin)
        {

            moveOutScene(GameObject.Find("pimpleInd"));

        }
        else
        if (GameManager.Instance.bpin)
        {
            moveOutScene(GameObject.Find("pimpleInd"));

        }

        // Both branches here test bfluCleanerSeal, so tissueInd slides out on every release while
        // that flag is set, whatever the tool.
        if (transform.name == "tissue" && GameManager.Instance.bfluCleanerSeal)
        {

            moveOutScene(GameObject.Find("tissueInd"));

        }
        else 
            if (GameManager.Instance.bfluCleanerSeal)
        {
            moveOutScene(GameObject.Find("tissueInd"));

        }
        if (transform.name == "Dumybandag" && !GameManager.Instance.bbandageDone)
        {
            moveOutScene(GameObject.Find("bandageInd"));

        }
        else
        if (GameManager.Instance.bbandageDone)
        {
            moveOutScene(GameObject.Find("bandageInd"));

        }

        //end of hand

        if (transform.name == "iceCube" && !GameManager.Instance.iceCubeDone)
        {
            moveOutIgoo(GameObject.Find("icecubeInd"));

        }
        else
        if (GameManager.Instance.iceCubeDone)
        {
            moveOutIgoo(GameObject.Find("icecubeInd"));


        }

        if (transform.name == "spade" && !GameManager.Instance.spadeDone)
        {
            moveOutIgoo(GameObject.Find("spadeInd"));

        }
        else
        if (GameManager.Instance.spadeDone)
        {
            moveOutIgoo(GameObject.Find("spadeInd"));

        }

        // Cursor is shown again before ActionUpEvent subscribers run.
        Screen.showCursor = true;
	    if ( ActionUpEvent != null )
				    ActionUpEvent();

        
        // Stops the spray and resets the antiseptic animation to its first frame, undoing what
        // OnMouseDown started.
        if (transform.name == "antiSeptic")
        {
            GameObject.Find("antisepticSpray").GetComponent<ParticleSystem>().Stop();
            gameObject.GetComponent<tk2dSpriteAnimator>().StopAndResetFrame();
        }

        if (transform.name == "spoon")
        {
            GameObject.Find("Expression").GetComponent<tk2dSprite>().spriteId = GameObject.Find("Expression").GetComponent<tk2dSprite>().GetSpriteIdByName("sc2_img_expcrying_03");
        }

    }

   

   
    //iTween

    void movetoScene(GameObject obj)
    {

        // Only x is given, so the tween moves the indicator to x -1.442778 over half a second at
        // constant speed and leaves y and z as they are.
        Hashtable tweenList = iTween.Hash("x", -1.442778, "time", 0.5, "easeType", iTween.EaseType.linear);
        iTween.MoveTo(obj, tweenList);
    }

    void moveOutScene(GameObject obj)
    {
        // Target x is 3 units further left than in movetoScene.
        Hashtable tweenList = iTween.Hash("x", -4.442778, "time", 0.5, "easeType", iTween.EaseType.linear);
        iTween.MoveTo(obj, tweenList);
    }
    void movetoIgoo(GameObject obj)
    {

        // Mirror of movetoScene on the positive x side, used for the ice cube and spade
        // indicators.
        Hashtable tweenList = iTween.Hash("x", 1.442778, "time", 0.5, "easeType", iTween.EaseType.linear);
        iTween.MoveTo(obj, tweenList);
    }

    void moveOutIgoo(GameObject obj)
    {
        // Mirror of moveOutScene, 3 units further right than movetoIgoo.
        Hashtable tweenList = iTween.Hash("x",4.442778, "time", 0.5, "easeType", iTween.EaseType.linear);
        iTween.MoveTo(obj, tweenList);
    }






}
