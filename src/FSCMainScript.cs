/*
 * Drives the end-of-scene buttons: saving the scene as a wallpaper through Android calls, and
 * sharing a screenshot to Facebook. Start caches the home button and, except on the object named
 * Igloo, the toolbar. It then loads GameManager's Java bridge object, which the other methods call
 * into. Both flows hide the buttons before the screen is grabbed and show them again at the end.
 * The wallpaper flow ends in screenShotCapture. The Facebook flow runs in order through
 * CallFBInit, OnInitComplete, CallFBLogin, LoginCallback, TakeScreenshot and Callback.
 */
using UnityEngine;
using Facebook;
using System.Collections;

public class FSCMainScript : MonoBehaviour
{
    private static FSCMainScript instance;
    GameObject BtnHome;
    GameObject BtnReplay;
    GameObject BtnCapture;
    GameObject BtnFacebook;
    GameObject toolbox;
    public string ApiQuery = string.Empty;
    Vector3 screenPoint;
    Vector3 offset;

    public static FSCMainScript Instance
    {
        get { if (instance == null) instance = new FSCMainScript(); return instance; }
    }

    void Start()
    {
        BtnHome = GameObject.Find("finalScene");

        // No toolbar lookup happens on Igloo, so toolbox stays null there and the checks in
        // disableButtons and enableButtons skip it.
        if (transform.gameObject.name != "Igloo")
        {
            toolbox = GameObject.Find("tb");
        }       

        GameManager.Instance.loadADObj();
    }

    void Update()
    {
    }
    public void FacebookButtonUp()
    {
        Debug.Log("hello");
        // Only scene numbers 4 to 7 are handled. Each passes its own label to the Java side's
        // network check and logs a facebook event; any other number does nothing.
        switch (GameManager.Instance.i_SceneNo){
            case 4:
			Debug.Log("start ........");
                GameManager.Instance.obj.Call("isNetworkOnline", "Penguine");
                GameManager.Instance.obj.Call("logFlurryEvent", "facebook");
                break;
            case 5:                       
                GameManager.Instance.obj.Call("isNetworkOnline", "PolarBear");
                GameManager.Instance.obj.Call("logFlurryEvent", "facebook");

                break;
            case 6:
                GameManager.Instance.obj.Call("isNetworkOnline", "Seal");
                GameManager.Instance.obj.Call("logFlurryEvent", "facebook");

                break;
            case 7:
                GameManager.Instance.obj.Call("isNetworkOnline", "Igloo");
                GameManager.Instance.obj.Call("logFlurryEvent", "facebook");

                break;
        }     

    }

    public void CaptureButtonUp()
    {
        Debug.Log("hello");
        CaptureScreen();
        // For scenes 4 to 7, CaptureScreen already logs a Capture event, so those scenes log it
        // twice.
        GameManager.Instance.obj.Call("logFlurryEvent", "Capture");
    }

    #region Logical code

    void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    void OnInitComplete()
    {
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);

		// Buttons are hidden before login so the screenshot taken after a login leaves them out;
		// a failed login shows them again, a login once the upload is answered.
		disableButtons();
        CallFBLogin();
    }

    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }
    // callback functions for different operations
    void CallFBLogin()
    {
        FB.Login("email,publish_actions", LoginCallback);
    }

    // Login Callback Definition
    void LoginCallback(FBResult result)
    {
        // A successful login moves on to the screenshot upload with a wait dialog shown. A failed
        // login ends the flow here by restoring the buttons.
        if (FB.IsLoggedIn)
        {
			StartCoroutine(TakeScreenshot());
			GameManager.Instance.obj.Call("showWaitDialog");
        }
        else
        {
			enableButtons();
            Debug.Log("The use is not logged in properly **");
        }
        Debug.Log("LoginCallback****** Called****");
    }

    IEnumerator TakeScreenshot()
    {
        // Waiting for the end of the frame lets rendering finish, so ReadPixels copies a complete
        // frame with the buttons already hidden.
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;
        // Uses RGB24 without mipmaps. For example, a 1280 x 720 screen gives a 1280 x 720 texture,
        // which is PNG-encoded and destroyed at once because only the bytes are uploaded.
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        byte[] screenshot = tex.EncodeToPNG();
        Destroy(tex);

        var wwwForm = new WWWForm();
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        wwwForm.AddField("message", "Hi Friends !  I am playing this new “Cute Pet Penguin Rescue”  is a free penguins game, where pet penguin “Alvin” and his friends “Max” & “Mr. Big” have injured there selves and now they are waiting for a rescue doctor to approach them. Download now and rescue the arctic animals.!!\n"+"https://play.google.com/store/apps/details?id=com.zalvozo.arcticfiasco");
        // Posts the PNG and caption to the signed-in user's photos; Callback handles the reply.
        FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm);
    }

    // Graph Api Upload photos
    void Callback(FBResult result)
    {
		// Runs on success and failure alike: it closes the wait dialog, restores the buttons and
		// logs out before looking at the result.
		GameManager.Instance.obj.Call("hideWaitDialog");
		enableButtons();
        CallFBLogout();

        // ApiQuery is empty by default, so a successful upload normally takes the branch that
        // shows the toast.
        if (result.Error != null)
        {
            // Some error occurred with latest API call
            Debug.Log("Error Response:\n" + result.Error);
        } else if (!ApiQuery.Contains("/picture"))
        {

            Debug.Log("Success Response:\n" + result.Text);

			GameManager.Instance.obj.Call("showToast", new object[1] {"Photo posted successfully !"});

        }
        else
        {
            Debug.Log("Success Response:\n");

        }
       
    }

    void CallFBLogout()
    {
        FB.Logout();
    }
    #endregion
    public void disableButtons()
    {
        // BtnHome must have been found in Start. toolbox may be null and is tested before use.
        BtnHome.SetActive(false);

        if (toolbox)
        {
            toolbox.SetActive(false);
        }
    }
    public void enableButtons()
    {
        Debug.Log("btn visible");
        BtnHome.SetActive(true);

        if (toolbox)
        {
            toolbox.SetActive(true);
        }
    }

    /// <summary>
    /// The buttons stay hidden until screenShotCapture runs.
    /// </summary>
    public void CaptureScreen()
    {
        Debug.Log("hello");

        disableButtons();
        // Refreshes GameManager.obj before the Java calls below.
        GameManager.Instance.loadADObj();
        Debug.Log("below hello");
        Debug.Log("below show process dialog");
        switch (GameManager.Instance.i_SceneNo)
        {
            case 4:
                GameManager.Instance.obj.Call("showProgressDialog", "Penguine");
                GameManager.Instance.obj.Call("logFlurryEvent", "Capture");
                break;
            case 5:
                GameManager.Instance.obj.Call("showProgressDialog", "PolarBear");
                GameManager.Instance.obj.Call("logFlurryEvent", "Capture");
                break;
            case 6:
                GameManager.Instance.obj.Call("showProgressDialog", "Seal");
                GameManager.Instance.obj.Call("logFlurryEvent", "Capture");
                break;
            case 7:
                GameManager.Instance.obj.Call("showProgressDialog", "Igloo");
                GameManager.Instance.obj.Call("logFlurryEvent", "Capture");
                break;
        }
        string filePath = "screenshot.png";
        Debug.Log("Inside the capture screen");
        // Unity resolves the relative name; on mobile platforms the file is written under
        // persistentDataPath, the folder screenShotCapture later passes on.
        Application.CaptureScreenshot(filePath);
        Debug.Log("Application Data-->" + Application.persistentDataPath);
    }
    public void screenShotCapture()
    {
        Debug.Log("call back  of capture screenshot");
        // Hands the folder that holds screenshot.png to the Java side, then restores the buttons
        // hidden by CaptureScreen.
        GameManager.Instance.obj.Call("savePhoto", Application.persistentDataPath);
        enableButtons();
        GameManager.Instance.obj.Call("showToast", new object[1] {"Wallpaper personalized successfully !"});
    }
    /// <summary>
    /// resetting the particle systems for accessoris scene
    /// </summary>
    private void ResetAccScene()
    {
        // Each lookup must find its object, because the result is used without a null check.
        GameObject.Find("ParticleFirst").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("ParticleSecond").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("ParticleThird").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("ParticleFourth").GetComponent<ParticleSystem>().Stop();
    }
}
