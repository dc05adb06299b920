/*
 * Shows a modal grid of bandage thumbnails, lets the player pick one and applies it to a shared
 * target sprite. Another script raises GameManager's b_IsDialogClicked flag, and Update consumes
 * it so that loadDialog builds a background, a close button and 15 thumbnail children under this
 * object. A thumbnail click reaches clickOnItem. For a locked item it leaves for build index 8;
 * otherwise addSelectedItem applies the item. Both paths, and the close button, end in
 * destroyChilds, which tears the dialog down and re-shows the toolbar found in Start. The static
 * itemPos and itemObj must be set through itemPosition before a selection is applied.
 */
using System;
using System.Collections;
using UnityEngine;
using Facebook;

public class DressupDialogScene : MonoBehaviour
{
    //image collection for background;    
    public tk2dSpriteCollectionData collection;
    tk2dSprite bgSprite;
    tk2dSprite crossSprite;
    string gameObjName;
    GameObject dialogBgGO;
    GameObject dialogCrossGO;
    GameObject sparkles;
    GameObject sparklesSound;
    public int sortOrder;
    float startX;
    float startY;
    float horPad;
    float verPad;
    int rows;
    int cols;
    /// <summary>
    /// Thumbnail sprites in creation order, so list index row * cols + col in the layout loop holds
    /// item number index + 1.
    /// </summary>
    ArrayList ItemList;
    int numberofElements = 0;
    bool itemsFinished;
    float xIncrement;
    GameObject mParentGm;
    /// <summary>
    /// Shared by all instances and set only through itemPosition; addSelectedItem moves itemObj to
    /// itemPos.
    /// </summary>
    public static Vector2 itemPos;
    public static GameObject itemObj;
    GameObject buttonClickSoundObject;
    GameObject BtnNext;
    tk2dSprite _SBanadage    ;
    // Use this for initialization
    void Start()
    {
        sparkles = GameObject.Find("sparkles");
        sparklesSound = GameObject.Find("StarSound");
        // EnableButtons re-activates this object later, so Start must have run before any dialog
        // is closed.
        GameManager.Instance.buttonsBandage = GameObject.Find("tb");
    }

    void clickOnItem(int num)
    {
        Debug.Log("value of num " + num);
        if(GameManager.Instance.s_DialogObjectName.Equals("bandages")){
            // Lock state comes from a stored flag, such as CHECK_BANDAGE_1_LOCKED3_LOCKED for item
            // 3; a missing key counts as unlocked.
            if (PlayerPrefsX.GetBool("CHECK_BANDAGE_1_LOCKED" + num + "_LOCKED", false))
            {
                GameManager.Instance.b_isBandageSelected = false;
                // Locked path: clear the selection, destroy the registered scene objects and the
                // dialog, then load build index 8.
                DestroyMainObject();
                destroyChilds();
                Application.LoadLevel(8);
            }
            else
            {
                addSelectedItem(num);
                destroyChilds();
            }
        }
    }
    void crossButtonClicked()
    {
        destroyChilds();
        EnableButtons();
    }

    void Update()
    {
        // One-shot trigger: clearing the flag before loadDialog keeps the dialog from being
        // rebuilt every frame.
        if (GameManager.Instance.b_IsDialogClicked)
        {
            GameManager.Instance.b_IsDialogClicked = false;
            loadDialog();
        }
    }

    public void addSelectedItem(int pItemNumber)
    {


        Debug.Log("Item Selected");
        if (GameManager.Instance.s_DialogObjectName.Equals("bandages"))
        {
            Debug.Log("bandage Selected"); 
			GameManager.Instance.i_SelectedBandage = pItemNumber;
            GameManager.Instance.b_isDressSelected = true;   
            // Swaps the shared target's sprite to the full-size bandage for the chosen number,
            // e.g. item 4 uses sc2_itm_bandage4. itemObj must already be set, or GetComponent is
            // called on a null reference.
            itemObj.GetComponent<tk2dSprite>().SetSprite(itemObj.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sc2_itm_bandage"+GameManager.Instance.i_SelectedBandage));
            itemObj.GetComponent<tk2dSprite>().transform.position = itemPos;

            // bbandage picks the follow-up coroutine; only the first branch plays the stars
            // particles.
            if (GameManager.Instance.bbandage)
            {

                Debug.Log("after");
                GameObject.Find("stars").GetComponent<ParticleSystem>().Play();
                StartCoroutine(ActionHandler.postBandage());
            }
            else
            {
                StartCoroutine(ActionHandler.postBandage2(itemObj));
            }
        }
    }

    public void loadDialog()
    {
        dialogBgGO = new GameObject("bgDialog");
        dialogCrossGO = new GameObject("crossDialog");
        dialogBgGO.transform.parent = gameObject.transform;
        dialogCrossGO.transform.parent = gameObject.transform;
        
        //attaching sprite component for background image
         bgSprite = dialogBgGO.AddComponent<tk2dSprite>();
		//attaching sprite component to cross image
        crossSprite = dialogCrossGO.AddComponent<tk2dSprite>();
        bgSprite.Collection = collection;
        crossSprite.Collection = collection;
        crossSprite.spriteId = 25;
        bgSprite.SetSprite(bgSprite.Collection.GetSpriteIdByName("dlg box"));
        crossSprite.SetSprite(crossSprite.Collection.GetSpriteIdByName("cross"));   
        Dialogbtn cScript = dialogCrossGO.AddComponent("Dialogbtn") as Dialogbtn;
        cScript.TouchDown_Click_Event += crossButtonClicked;
        // The background draws two orders below the thumbnails and the close button one below, so
        // the thumbnails sit on top.
        bgSprite.SortingOrder =  sortOrder - 2;
        crossSprite.SortingOrder = sortOrder - 1;
       
        //bgSprite
        bgSprite.transform.position = new Vector3(
               0f
              ,0f,0f);


        //crossSprite
        crossSprite.transform.position = new Vector3(
              0f,
              -2.385f,0f);
        
            
        // Grid parameters are set only for the bandages dialog. startY is reset here on every call
        // because the layout loop decrements it in place.
        if (GameManager.Instance.s_DialogObjectName.Equals("bandages"))
        {
            gameObjName = "sc2_thmb_bandage";
            startX = -1.270733f;
            startY = 2.033227f;
            horPad = 0.7f;
            verPad = 0.5f;
            rows =5;
            cols =3;
		}


        ItemList = new ArrayList();
        // Creates rows * cols thumbnails numbered from 1, so a 5 x 3 grid gives 15 children. Each
        // is named and sprited as gameObjName plus its number and drawn at half size.
        for (int i = 1; i <= rows * cols; i++)
        {
            GameObject itemObj = new GameObject(gameObjName + i);
            itemObj.transform.parent =  gameObject.transform;
            tk2dSprite itemSprite = itemObj.AddComponent<tk2dSprite>();
            
            Dialogbtn script = itemObj.AddComponent("Dialogbtn") as Dialogbtn;
            script.nameOfParent = i;
            // The button carries its item number so that the int-parameter event can hand it to
            // clickOnItem.
            script.TouchDown_Click_Event_with_int_params += clickOnItem;
            itemSprite.Collection = collection;
            itemSprite.spriteId = i;
            itemSprite.SetSprite(itemSprite.Collection.GetSpriteIdByName(gameObjName + i));
            itemSprite.SortingOrder = sortOrder;
            itemSprite.scale = new Vector2(.5f,.5f);
            ItemList.Add(itemSprite);
            numberofElements++;
        }
        Debug.Log("number of elements " + numberofElements);
        //item bound..
        float objWidth = (((tk2dSprite)ItemList[0]).GetBounds().size).x;
        float objHeight = (((tk2dSprite)ItemList[0]).GetBounds().size).y;
        // Placement is row-major: x advances by width + horPad per column and y drops by height +
        // verPad per row. With a cell width of 0.5, item 5 (index 4, row 1, column 1) lands at x =
        // -1.270733 + 1.2 and y = 2.033227 - (height + 0.5).
        for (int row = 0; row < rows; row++)
        {
            xIncrement = startX;
            for (int col = 0; col < cols; col++)
            {

                if (row * cols + col < numberofElements)
                {
                    ((tk2dSprite)ItemList[row * cols + col]).transform.position = new Vector3(
                       //center
                        xIncrement,
                       // middle
                        startY);
                    
                    xIncrement += objWidth + horPad;
                }
                else
                {
                    // This runs only when the grid has more cells than counted items, and the flag
                    // then breaks out of both loops.
                    itemsFinished = true;
                    break;
                }
            }
            if (itemsFinished)
            {
                break;
            }
            startY -= (objHeight+verPad);
        }
        gameObject.transform.Translate(new Vector3(0, 0f, 0f));
    }
    public void destroyChilds()
    {
        // The child count is read once. Destroy takes effect at the end of the frame, so
        // GetChild(i) still walks the original children.
        int count = gameObject.transform.childCount;
        if (count != 0)
        {
            for (int i = 0; i < count; i++)
            {
                //destroying dialog
                Destroy(transform.GetChild(i).gameObject);
                if (ItemList != null)
                {
                    ItemList.Clear();
                }
            }

        }
        
        EnableButtons();
    }

    public static void itemPosition(Vector2 pos,GameObject obj)
    {
        itemPos = pos;
        itemObj = obj;
    }
    void EnableButtons()
    {
        GameManager.Instance.buttonsBandage.SetActive(true);
    }
	void DestroyMainObject()
	{
		// Destroys every object in GameManager.vegetableList but leaves the list and its entries
		// in place.
		if (GameManager.Instance.vegetableList != null)
		{
			for(int i=0; i<GameManager.Instance.vegetableList.Count; i++)
			{
				Destroy(GameManager.Instance.vegetableList[i]);
			}
		}
	}
}
