using UnityEngine;

public class CharSelection : MonoBehaviour {

	void Start () {
		// The store's back button returns to this scene.
		GameManager.Instance.i_SceneNo = 2;
	}

	// 1 penguin, 2 seal, 3 bear, 4 igloo; the bear and the igloo send the player to the store
	// until they are bought.
	void btnFunction (int i) {
		if ((i == 3 && !PlayerPrefsX.GetBool (AppConstants.STORE_UNLOCK_BEAR)) || (i == 4 && !PlayerPrefsX.GetBool (AppConstants.STORE_UNLOCK_IGLOO))) {
			Application.LoadLevel (8);
			return;
		}
		GameManager.Instance.CharacterForRescue = i;
		Application.LoadLevel (3);
	}
}
