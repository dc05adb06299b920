using UnityEngine;

public class StoreSound : MonoBehaviour {
	private GameObject BgSound;
	// Use this for initialization
	void Start () {
	BgSound = GameObject.Find ("StoreSound");
	// Music plays only when the scene to return to is 1.
	if(GameManager.Instance.i_SceneNo == 1)
	{
		Debug.Log("HERE");
		BgSound.audio.Play();
	}
		GameManager.Instance.loadADObj ();
		GameManager.Instance.obj.Call ("showLeadBoltInterstitial");
	}

	public void CrossButtonUp()
	{
		// Returns to the scene stored in i_SceneNo.
		Application.LoadLevel (GameManager.Instance.i_SceneNo);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
