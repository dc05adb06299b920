/*
 * Fills the store's horizontal scroll area with one tappable sprite per collection entry after the
 * first. It wires each sprite's SSButton to send a buy message to "Content", sets the scroll
 * length, and adds SSTouchScript as the receiver. Pressing Escape on Android returns to the stored
 * scene.
 */
using UnityEngine;

public class tk2dUIDemo5Controller : tk2dUIBaseDemoController 
{
	public tk2dUIScrollableArea autoScrollableArea;
	public tk2dSpriteCollectionData collection;
	public string gameObjName;
	public int sortOrder;
	public float padding;
	void Start()
	{
		float posititon = 2;
		// Every item advances by sprite 0's width plus padding, e.g. width 3 and padding 0.5 place
		// items at x 2, 5.5, 9.
		float addPosition = collection.spriteDefinitions[0].GetBounds().max.x - collection.spriteDefinitions[0].GetBounds().min.x + padding;
		// Sprite 0 is only measured; sprites 1 to 5 pair with message entries 0 to 4.
		for(int i = 1; i <= collection.spriteDefinitions.Length - 1; i++) {
			GameObject temp = new GameObject(gameObjName + i);
			tk2dSprite tempSprite = temp.AddComponent<tk2dSprite>();
			tempSprite.Collection = collection;
			tempSprite.spriteId = i;
			tempSprite.SortingOrder = sortOrder;
			tempSprite.SetSprite(tempSprite.Collection.GetSpriteIdByName(gameObjName + i));
			SSButton tempSSButton = (SSButton)temp.AddComponent("SSButton");
			// Declared inside the loop, so each lambda captures its own message name.
			string buyMessage = new string[] {"Buy_All_ButtonClick", "buyIglooScene", "buyBearScene", "buyStickers", "buyBandages"}[i - 1];
			tempSSButton.TouchDown_Click_Event += () => GameObject.Find("Content").SendMessage(buyMessage);
			tempSprite.transform.localScale = new Vector3(1,1,0);
			temp.transform.parent = autoScrollableArea.contentContainer.transform;
			temp.transform.localPosition = new Vector3(posititon,-2,0);
			posititon += addPosition;
		}
		// Ends one step past the last item, e.g. five steps of 3.5 from 2 give 19.5.
		autoScrollableArea.ContentLength = posititon;
		GameObject controller = GameObject.Find("Content");
		// Added after the buttons are wired, but SendMessage finds the receiver only when a tap
		// happens.
		controller.AddComponent("SSTouchScript");
	}

	void Update()
	{
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(GameManager.Instance.i_SceneNo);
		}
	}
	
}
