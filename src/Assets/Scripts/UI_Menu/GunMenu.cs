/*
 * Pages through four entries with next and previous buttons. Whenever the page changes, it spawns
 * the matching prefab at gunPosition. Pages up to the unlockLevel preference get a play button,
 * which saves selectedLevel and loads a scene; back and Escape return to scene 0. counter holds
 * the page, and isGunChanged tells OnGUI to replace the spawned prefab on its next pass.
 */
using UnityEngine;

public class GunMenu : MonoBehaviour
{
	public Texture bg ;
	public Transform gunPosition;
	public GameObject GameLevel1;
	public GameObject Gamelevel2;
	public GameObject Gamelevel3 ;
    public GameObject GameLevel4;
	public Texture LevelLocked; 
	/// <summary>
	/// Screen size is read on every access, so the layout follows resolution changes.
	/// </summary>
	private  float SW { get { return Screen.width; } }
	private  float SH { get { return Screen.height; } }
    public GUISkin skins; 
    /// <summary>
    /// The current page, 1–4, which starts at the unlocked count.
    /// </summary>
    public int counter ;
    public float localSpeed = 5f;
    /// <summary>
    /// The highest playable page, from "unlockLevel" (default 1), capped at 4 in Start.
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
        unlockedLevels = PlayerPrefs.GetInt("unlockLevel", 1);
        // For example, a stored 6 becomes 4, matching the four pages.
        if (unlockedLevels > 4)
        {
            unlockedLevels = 4;
        }

        counter = unlockedLevels;
        StartApptInitialize();
		ShowStartApp();
	}
	
    GameObject currentGun;
    GameObject previousGun;
    /// <summary>
    /// Starts true so that the first OnGUI pass spawns the prefab for the starting page. It is
    /// cleared after each spawn and set again by the next and previous buttons.
    /// </summary>
    bool isGunChanged = true;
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
        // OnGUI runs several times per frame, so this flag keeps spawning to once per page change.
        if (counter == 1 && isGunChanged)
        {
            isGunChanged = false;
            // The new instance replaces the old one, which is then destroyed; on the first spawn
            // previousGun is still null.
            previousGun = currentGun;
            currentGun = Instantiate(GameLevel1, gunPosition.position, Quaternion.identity) as GameObject;
            if (previousGun != currentGun)
            {
                Destroy(previousGun);
            }
        }
        else if (counter == 2 && isGunChanged)
        {
            isGunChanged = false;
            previousGun = currentGun;
            currentGun = Instantiate(Gamelevel2, gunPosition.position, Quaternion.identity) as GameObject;
            if (previousGun != currentGun)
            {
                Destroy(previousGun);
            }
        }
        else if (counter == 3 && isGunChanged)
        {
            isGunChanged = false;
            previousGun = currentGun;
            currentGun = Instantiate(Gamelevel3,gunPosition.position, Quaternion.identity) as GameObject;
            if (previousGun != currentGun)
            {
                Destroy(previousGun);
            }
        }
        else if (counter == 4 && isGunChanged)
        {
            isGunChanged = false;
            previousGun = currentGun;
            currentGun = Instantiate(GameLevel4, gunPosition.position, Quaternion.identity) as GameObject;
            if (previousGun != currentGun)
            {
                Destroy(previousGun);
            }
        }

		// The back button plays a click when SoundOn is "True" or unset, then starts the indicator
		// and loads scene 0.
		if(GUI.Button(new Rect(SW*0.4f,SW*0.03f,SW*0.13f,SH*0.12f),string.Empty,skins.customStyles[7] ))
		{		
			if(PlayerPrefs.GetString ("SoundOn", "True") == "True" )
			{

				GetComponent<AudioSource>().PlayOneShot(buttonClick,0.1f);

			}
            Load();
           
			Application.LoadLevel(0);
			
		}
		
		// Page 1's play button is shown without an unlock check.
		if(counter == 1)
		{
			if(GUI.Button(new Rect(SW*0.55f,SH*0.73f,SW*0.2f,SH*0.1f),string.Empty,skins.customStyles[9] ))
			{
                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                {

                    GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                }

                Load();
                // selectedLevel is saved to disk so it persists across the scene load.
                PlayerPrefs.SetInt("selectedLevel", 1);
                PlayerPrefs.Save();
				Application.LoadLevel("Ancient_Egypt");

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
				if(GUI.Button(new Rect(SW*0.55f,SH*0.73f,SW*0.2f,SH*0.1f),string.Empty,skins.customStyles[9] ))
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
				// Locked pages show the LevelLocked texture in place of the play button.
				GUI.DrawTexture(new Rect(SW*0.6f,SH*0.34f,SW*0.1f,SH*0.3f),LevelLocked);		
			}
		}
		else if(counter == 3)
		{
			if(unlockedLevels >= 3)
			{
				if(GUI.Button(new Rect(SW*0.55f,SH*0.73f,SW*0.2f,SH*0.1f),string.Empty,skins.customStyles[9] ))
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
				GUI.DrawTexture(new Rect(SW*0.6f,SH*0.34f,SW*0.1f,SH*0.3f),LevelLocked);		
			}
		}  
		else if(counter == 4)
		{
			if(unlockedLevels >= 4)
			{
				if(GUI.Button(new Rect(SW*0.55f,SH*0.73f,SW*0.2f,SH*0.1f),string.Empty,skins.customStyles[9] ))
				{
                    Load();


                    if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                    {

                        GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                    }

                    PlayerPrefs.SetInt("selectedLevel", 4);
                    PlayerPrefs.Save();
                    Application.LoadLevel("Ancient_Egypt");

                   
					
					ShowStartApp();
				}
			}
			else
			{
				GUI.DrawTexture(new Rect(SW*0.6f,SH*0.34f,SW*0.1f,SH*0.3f),LevelLocked);		
			}
		}
        // Next is hidden on page 4, so it cannot move counter past 4. Each click sets isGunChanged
        // so that the next pass swaps the prefab.
        if (counter != 4)
        {
            if (GUI.Button(new Rect(SW * 0.86f, SH * 0.4f, SW * 0.12f, SH * 0.17f), string.Empty, skins.customStyles[8]))
            {

                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                {

                    GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                }
                isGunChanged = true;

                counter++;

            }
        }

        // Previous is hidden on page 1; as with next, a click flags a prefab swap.
        if (counter != 1)
        {
            if (GUI.Button(new Rect(SW * 0.32f, SH * 0.4f, SW * 0.12f, SH * 0.17f), string.Empty, skins.customStyles[10]))
            {

                if (PlayerPrefs.GetString("SoundOn", "True") == "True")
                {

                    GetComponent<AudioSource>().PlayOneShot(buttonClick, 0.1f);

                }
                isGunChanged = true;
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
