using UnityEngine; 

/// <summary>
/// Empty component; no behaviour is shown here.
/// </summary>
public class finalScene : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}


	// Update is called once per frame
	void Update () {
	
	}

	public static void loadScreenShot(){
	}

}
