/*
 * A five-page level picker drawn entirely in OnGUI: a background, a box, and the preview texture
 * for the current page, with next and previous buttons changing counter. Pages up to the
 * unlockLevel preference get a play button, which saves selectedLevel and loads a scene; other
 * pages show LevelLocked. Back and Escape return to scene 0, and every scene change first calls
 * Load to start the activity indicator.
 */
using UnityEngine;

public class LevelMenu : MonoBehaviour
{
	public Texture bg ;
	public Texture levelboxbg;
	public Texture GameLevel1;
	public Texture Gamelevel2;
	public Texture Gamelevel3 ;
	public Texture GameLevel4;
	public Texture Gamelevel5;
	public Texture LevelLocked; 
	/// <summary>
	/// Screen size is read on every access, so the layout follows resolution changes.
	/// </summary>
	private  float SW { get { return Screen.width; } }
	private  float SH { get { return Screen.height; } }
    public GUISkin skins; 
    /// <summary>
    /// The current page, 1–5, which starts at the unlocked count so the latest unlocked level shows
    /// first.
    /// </summary>
    public int counter ;
    public float localSpeed = 5f;
    /// <summary>
    /// Comes from "unlockLevel" (default 1) and is capped at 5 in Start; for example, a stored 7
    /// becomes 5.
    /// </summary>
    int unlockedLevels = 1;
	public float playBtnWidth = .25F;
	public float playBtnHeight = .13f;
	public float levelBtnWidth = 0.23f;
	public float levelBtnHeight = .08f;
	  AndroidJavaObject jObject = null;
    AndroidJavaClass pluginClass = null;


	/// <summary>
	/// Only calls the wrapper's loadAd; Start calls it just before ShowStartApp.
	/// </summary>
	public void StartApptInitialize(){

        StartAppWrapper.loadAd();

	}
    
	/// <summary>
	/// Calls showAd and then loadAd again, so each show is followed by another load.
	/// </summary>
	public void ShowStartApp(){

        StartAppWrapper.showAd();

        StartAppWrapper.loadAd();

		
	}
	

    public AudioClip buttonClick ;
	void Start () {
        unlockedLevels =  PlayerPrefs.GetInt("unlockLevel", 1);
        if (unlockedLevels > 5)
        {
            unlockedLevels = 5;
        }

        counter = unlockedLevels;

        StartApptInitialize();
		ShowStartApp();
	}
	
	// Update is called once per frame
	void Update () {
	// Escape, which is also the Android back key, returns to scene 0 after the indicator starts.
	if (Input.GetKeyDown(KeyCode.Escape))
		{
            Load();
            Application.LoadLevel(0);
			
		}
	}
	
	
	void OnGUI ()
	{

        GUI.skin = skins;
        // Draw order matters, because later IMGUI draws land on top: first the background, then
        // the box, then the preview.
        GUI.DrawTexture(new Rect(0,0,SW,SH),bg);
		GUI.DrawTexture(new Rect(SW*0.15f, SH*0.01f,SW*0.7f,SH*0.8f),levelboxbg);
		// Only pages 1–5 have a preview, so any other counter value leaves the box empty.
		if(counter == 1)
		{
			GUI.DrawTexture(new Rect(SW*0.35f,SH*0.25f,SW*0.3f,SH*0.5f),GameLevel1);		
		}
		else if(counter == 2)
		{
			GUI.DrawTexture(new Rect(SW*0.35f,SH*0.25f,SW*0.3f,SH*0.5f),Gamelevel2);		
		}
		   else if(counter == 3)
		{
			GUI.DrawTexture(new Rect(SW*0.35f,SH*0.25f,SW*0.3f,SH*0.5f),Gamelevel3);		
		}
		   else if(counter == 4)
		{
			GUI.DrawTexture(new Rect(SW*0.35f,SH*0.25f,SW*0.3f,SH*0.5f),GameLevel4);		
		}
		   else if(counter == 5)
		{
			GUI.DrawTexture(new Rect(SW*0.35f,SH*0.25f,SW*0.3f,SH*0.5f),Gamelevel5);		
		}
		
		
		// The back button plays a click when SoundOn is "True" or unset, then starts the indicator
		// and loads scene 0.
		if(GUI.Button(new Rect(SW*0.2f,SW*0.055f,SW*0.15f,SH*0.1f),string.Empty,skins.customStyles[7] ))
		{		
			if(PlayerPrefs.GetString ("SoundOn", "True") == "True" )
			{

				GetComponent<AudioSource>().PlayOneShot(buttonClick,0.1f);

			}
            Load();

			Application.LoadLevel(0);
			
		}
		
		if(counter == 1)
		{
				// The -30 moves the button up by a fixed 30 pixels at any resolution; at 720 px
				// high its top sits at 532.8 - 30 = 502.8.
				if(GUI.Button(new Rect(SW*0.16f, SH*0.74f - 30, SW*0.1f,SH*0.1f),string.Empty,skins.customStyles[9] ))
			    {
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    {

                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                    }
                    Load();
					
				    // selectedLevel is saved to disk so it persists across the scene load.
				    PlayerPrefs.SetInt("selectedLevel", 1);
				    PlayerPrefs.Save();						
					Application.LoadLevel("Scene 1");

                    Global.gun1 = true;
				}

		}

		else if(counter == 2)
		{
			if(unlockedLevels >= 2)
			{
                // Set on every pass while page 2 is unlocked and shown, whether or not play is
                // clicked.
                Global.gun2 = true;
				if(GUI.Button(new Rect(SW*0.16f, SH*0.74f - 30, SW*0.1f,SH*0.1f),string.Empty,skins.customStyles[9]))
				{
                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    {

                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                    }

                    Load();

                    PlayerPrefs.SetInt("selectedLevel", 2);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Scene 2");

                   

					// Pages 2 and 4 also call ShowStartApp after starting the load.
					ShowStartApp();
				}
			}
			else
			{
				// Locked pages show LevelLocked in place of the play button.
				GUI.DrawTexture(new Rect(SW*0.54f,SH*0.56f,SW*0.1f,SH*0.2f),LevelLocked);	
			}	
		}
		else if(counter == 3)
		{
			if(unlockedLevels >=3)
			{
				if(GUI.Button(new Rect(SW*0.16f, SH*0.74f - 30, SW*0.1f,SH*0.1f),string.Empty,skins.customStyles[9] ))
				{
                    Load();


                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    {

                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                    }
                    PlayerPrefs.SetInt("selectedLevel", 3);
				    PlayerPrefs.Save();						
					Application.LoadLevel("Scene 3");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(SW*0.54f,SH*0.56f,SW*0.1f,SH*0.2f),LevelLocked);	
			}	
		}  
		else if(counter == 4)
		{
			if(unlockedLevels >= 4)
			{
				if(GUI.Button(new Rect(SW*0.16f, SH*0.74f - 30, SW*0.1f,SH*0.1f),string.Empty,skins.customStyles[9]))
				{

                    Load();


                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    {

                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                    }
                    PlayerPrefs.SetInt("selectedLevel", 4);
				    PlayerPrefs.Save();						
					// Pages 4 and 5 both load "Scene 4" but save different selectedLevel values, 4
					// and 5.
					Application.LoadLevel("Scene 4");
				
					
					ShowStartApp();
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(SW*0.54f,SH*0.56f,SW*0.1f,SH*0.2f),LevelLocked);	
			}	
		}
		else if(counter == 5)
		{
			if(unlockedLevels >= 5)
			{
                // Page 5 sets both gun2 and gun3 on every pass while it is unlocked and shown.
                Global.gun2 = true;
                Global.gun3 = true;
				if(GUI.Button(new Rect(SW*0.16f, SH*0.74f - 30, SW*0.1f,SH*0.1f),string.Empty,skins.customStyles[9]))
				{
                    Load();


                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    {

                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                    }
                    PlayerPrefs.SetInt("selectedLevel", 5);
					    PlayerPrefs.Save();						
						Application.LoadLevel("Scene 4");
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(SW*0.54f,SH*0.56f,SW*0.1f,SH*0.2f),LevelLocked);	
			}	
		}
		
		
		
        // Next is hidden on page 5, so it cannot move counter past 5.
        if (counter != 5)
        {
            if (GUI.Button(new Rect(SW * 0.75f, SH * 0.73f - 30, SW * 0.1f, SH * 0.1f), string.Empty, skins.customStyles[8]))
            {

                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                {

                    GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                }
                counter++;

            }
        }

        // Previous is hidden on page 1, so a counter that starts at 1 or above never drops below 1
        // here.
        if (counter != 1)
        {
            if (GUI.Button(new Rect(SW * 0.22f, SH * 0.27f - 30, SW * 0.1f, SH * 0.1f), string.Empty, skins.customStyles[10]))
            {

                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                {

                    GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                }

                counter--;


                // This is reached only if counter started below 1, from a stored unlockLevel of 0
                // or less: pressing previous at 0 gives -1 and loads livemenu.
                if (counter < 0)
                {
                    Load();

                    Application.LoadLevel("livemenu");


                }
            }
        }
	}



    /// <summary>
    /// Shows the large Handheld activity indicator; every scene change in this class calls it
    /// first.
    /// </summary>
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
	
	
}
