/*
 * Shows a modal grid of sticker thumbnails and spawns a full-size, draggable sticker for the one
 * picked. Another script raises GameManager's isStickerDialogClicked flag, and Update consumes it
 * so that loadDialog builds a background, a close button and 15 thumbnail children under this
 * object. A click reaches clickOnItem. For a locked item it leaves for build index 8; otherwise
 * addSelectedItem creates the sticker. Either way, destroyChilds then tears the dialog down and
 * re-shows the buttons object found in Start.
 */
using System;
using System.Collections;
using UnityEngine;
using Facebook;

public class StickerDialogScene : MonoBehaviour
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
    ArrayList ItemList;
    int numberofElements = 0;
    bool itemsFinished;
    float xIncrement;
    GameObject mParentGm;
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
        // EnableButtons re-activates this object when the dialog closes, so Start must run first.
        GameManager.Instance.buttonsStickers = GameObject.Find("finalScene");
    }

    void clickOnItem(int num)
    {
        Debug.Log("value of num " + num);
        if(GameManager.Instance.s_DialogObjectName.Equals("Stickers")){
            // Uses the same CHECK_BANDAGE_1_LOCKED key pattern as the bandage dialog, so sticker n
            // and bandage n read one shared flag; a missing key means unlocked.
            if (PlayerPrefsX.GetBool("CHECK_BANDAGE_1_LOCKED" + num + "_LOCKED", false))
            {
                GameManager.Instance.b_isStickerSelected = false;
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
        // One-shot trigger: clearing the flag before loadDialog builds the dialog only once per
        // request.
        if (GameManager.Instance.isStickerDialogClicked)
        {
            GameManager.Instance.isStickerDialogClicked = false;
            loadDialog();
        }
    }

    public void addSelectedItem(int pItemNumber)
    {


        Debug.Log("Item Selected");
        if (GameManager.Instance.s_DialogObjectName.Equals("Stickers"))
        {
            GameManager.Instance.i_SelectedSticker = pItemNumber;
            GameManager.Instance.b_isStickerSelected = true;   

            // The sticker root is created at scene level, not under this object, so the
            // destroyChilds call after a selection leaves it in place.
            GameObject finalObj = new GameObject(gameObjName + pItemNumber);

            // The child holds both the drag component and the sprite. For example, item 7 shows
            // sc5_itm_stickers7 at the origin, at double size and sorting order 16, above the
            // dialog.
            GameObject stck = new GameObject("stck");
            stck.transform.parent = finalObj.transform;
            stck.AddComponent<DragAlphaIN>();
            tk2dSprite stickerSprite = stck.AddComponent<tk2dSprite>();
            stickerSprite.Collection = collection;
            stickerSprite.SetSprite(stickerSprite.Collection.GetSpriteIdByName("sc5_itm_stickers" + GameManager.Instance.i_SelectedSticker));
            stickerSprite.transform.position = new Vector3(0f, 0f, 0f);
            stickerSprite.SortingOrder = 16;
            stickerSprite.scale = new Vector2(2f, 2f);

            Debug.Log("after");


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
       
        bgSprite.transform.position = new Vector3(
                0f
               , 0f);
        //crossSprite
        crossSprite.transform.position = new Vector3(
              0f,
              -2.985f);
        
            
        // Grid parameters are set only for the Stickers dialog. startY is reset here on every call
        // because the layout loop decrements it in place.
        if (GameManager.Instance.s_DialogObjectName.Equals("Stickers"))
        {
            gameObjName = "sc5_thmb_sticker";
            startX = -1.470733f;
            startY = 2.0033226f;
            horPad = 0.7f;
            verPad = 0.05f;
            rows = 5;
            cols = 3;
		}


        ItemList = new ArrayList();
        // Creates 15 thumbnails numbered from 1, left at native scale, unlike the bandage dialog's
        // half-size ones.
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
            ItemList.Add(itemSprite);
            numberofElements++;
        }
        //item bound..
        float objWidth = (((tk2dSprite)ItemList[0]).GetBounds().size).x;
        float objHeight = (((tk2dSprite)ItemList[0]).GetBounds().size).y;
        // Placement is row-major with a tight vertical gap: item 4 (index 3) starts row 1 at x =
        // startX and y = 2.0033226 - (height + 0.05).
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
        GameManager.Instance.buttonsStickers.SetActive(true);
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
