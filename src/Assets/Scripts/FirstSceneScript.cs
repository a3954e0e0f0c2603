/*
 * Draws the title screen with immediate-mode GUI and shows an ad when the scene starts. Each OnGUI
 * pass paints the background, then either the three menu buttons or an exit dialog, chosen by
 * isExit, the only state Update and OnGUI share. The play button loads scene 1, and the other two
 * buttons open the same external store page.
 */
using UnityEngine;

public class FirstSceneScript : MonoBehaviour {
    public GUISkin skin;
    public Texture backgroung;
    public Texture playButton;
    public Texture moreButton;
    public Texture btnExit;
    public Texture btnsetting;
    /// <summary>
    /// Set by Escape in Update and cleared by the dialog's cancel button.
    /// </summary>
    private bool isExit;
    public void StartApptInitialize()
    {
        StartAppWrapper.loadAd();
    }
    /// <summary>
    /// Shows the ad loaded earlier, then requests another so a later call has one ready; Start
    /// calls the initializer first so a load comes before the first show.
    /// </summary>
    public void ShowStartApp()
    {
        StartAppWrapper.showAd ();
        StartAppWrapper.loadAd ();
    }
 
	// Use this for initialization
	void Start () {
        StartApptInitialize();
        ShowStartApp();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isExit = true;
        }
	}
    void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), backgroung);
        if (!isExit)
        {
                      // Buttons are sized in screen fractions: on 1280x720 this one sits at x 832,
                      // y 216 and is 256x72. Labels are empty and the look comes from
                      // skin.customStyles, so the skin needs at least five custom styles.
                      if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height *.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, skin.customStyles[0]))
            {
                Application.LoadLevel(1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * .45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, skin.customStyles[1]))
            {
                print("More Games...");
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter&hl=en");
            }
            if (GUI.Button(new Rect(Screen.width * 0.65f, Screen.height * .6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, skin.customStyles[2]))
            {
                print("Setting");
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.shooter&hl=en");
            }
        }
        if (isExit)
        {
            GUI.DrawTexture(new Rect(Screen.width * .36f, Screen.height * .08f, Screen.width * 0.6f, Screen.height * .4f), btnExit);
            // Quit leaves the application; the second button only hides the dialog and brings the
            // menu back.
            if (GUI.Button(new Rect(Screen.width * .45f, Screen.height * .35f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, skin.customStyles[3]))
            {
                Application.Quit();
            }
            if (GUI.Button(new Rect(Screen.width * .72f, Screen.height * .35f, Screen.width * 0.15f, Screen.height * 0.1f), string.Empty, skin.customStyles[4]))
            {
                isExit = false;
            }
        }
    }
}
