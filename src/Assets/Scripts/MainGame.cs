/*
 * Runs the in-level state screens and per-level setup for the playing scenes. Awake resets the
 * static Global flags and health so a newly loaded scene starts clean. Start caches ads, finds the
 * player's gun handler and schedules bombs, the fire sound and a one-time gun choice. Update
 * toggles pause on Escape and, through checkDeath, sets Global.isSucess once no "stag"-tagged
 * enemies remain. OnGUI draws the score HUD and then the pause, game-over or level-cleared panel,
 * in that priority, from Global.isPause, Global.attack and Global.isSucess.
 */
using System;
using UnityEngine;

public class MainGame : MonoBehaviour
{
    GeneratePoints generate;

    public static bool checkLevel = false;
    public Texture buttonPause;
    public Texture buttonCleared;
    public GUISkin skin;
    GunHanddle gunHanddler;
    public RadarSystem redar;
    int selectedLevel;
    public static bool sucess;
    public GunHanddle gunHanddle;
    public FPSInputController inputControler;
    private bool isLoadingNextLevel;
    public Texture gameOverBg;
    public Texture MainBg;
    public Transform bombexploin;
    public GameObject[] bombGeneratePoint;
    int totalGenPoints;
    public GameObject other;
    int numberofenemies;
    public Material skb1;
    public Material skb2;
    public Material skb3;
    public Material skb4;
    public GameObject sound;
    public AudioSource source;

    /// <summary>
    /// Lets each panel show one ad when it opens: it is cleared after showing and set back to true
    /// by every button that leaves the panel.
    /// </summary>
    public  bool adbuz = true;
    void Awake()
    {
        // Static fields persist across scene loads, so without this reset a restart would open
        // straight into the previous end state.
        Global.isSucess = false;
        Global.attack = false;
        HealthBar.curHealth = HealthBar.maxHealth;
        Global.selectGuns = false;
        Global.attackOnPlayer = false;
        Global.deadCount = 0;
    }

    void Start()
    {
        AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY"); // call this method in the first place
		// Cache some ads!
		AdBuddizBinding.CacheAds();
        // Needs an object named "Player" that has a GunHanddle; the pause and game-over code uses
        // this reference, not the gunHanddle field.
        gunHanddler = GameObject.Find("Player").GetComponent<GunHanddle>();
        selectedLevel = PlayerPrefs.GetInt("selectedLevel",1);
        if (selectedLevel == 2 || selectedLevel == 4)
        {
            InvokeRepeating("bombBlast", 0, 3);
        }
        InvokeRepeating("playFireSound", 0, 1);
        // changeGun cancels itself on its first run, so this repeat picks the level's gun once.
        InvokeRepeating("changeGun", 0, 1);
        // Only levels 1 to 4 set the enemy total shown in the HUD; on other levels it stays 0.
        if (selectedLevel == 1 || selectedLevel == 2)
        {
            numberofenemies = 10;
        }
        else if(selectedLevel == 3)
        {
            numberofenemies = 18;
        }
        else if(selectedLevel == 4)
        {
            numberofenemies = 20;
        }
    }
    void OnGUI()
    {
        // The return values are ignored, so these two buttons only frame the kill count and the
        // score, 10 points per kill: 7 kills on level 1 show 7/10 and 70.
        GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * .2f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty, skin.customStyles[13]);
        GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * .3f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty, skin.customStyles[14]);
        GUI.Label(new Rect(Screen.width * 0.10f, Screen.height * .22f, Screen.width * 0.05f, Screen.height * 0.02f), string.Empty + Global.deadCount + "/" + numberofenemies, skin.customStyles[12]);
        GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * .3f, 100, 20), string.Empty + Global.deadCount * 10, skin.customStyles[12]);
        if (Global.isPause)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MainBg);
            GUI.DrawTexture(new Rect(Screen.width * .36f, Screen.height * .08f, Screen.width * 0.6f, Screen.height * .4f), buttonPause);
            // OnGUI runs several times a frame, and this flag keeps the ad from being shown again
            // on each pass.
            if (adbuz)
            {
                AdBuddizBinding.ShowAd();
                adbuz = false;
            }
            // Called on every OnGUI pass while paused, keeping the guns hidden until the resume
            // button or Escape calls showGuns.
            gunHanddler.HideAllGuns();
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[5]))
            {
                Global.isPause = !Global.isPause;
                gunHanddler.showGuns();
                adbuz = true;
            }
            if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[1]))
            {
                print("Restart...");

                Global.isPause = false;
                Global.isSucess = false;
                adbuz = true;
                // Reloads scene index selectedLevel + 1; on level 3, for example, scene 4.
                Application.LoadLevel(selectedLevel + 1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[2]))
            {
                print("Main Menu...");
                Global.isPause = false;
                Global.isSucess = false;
                Global.attack = false;
                adbuz = true;
                Application.LoadLevel(0);
            }
        }
        else if (Global.attack)
        {
            print("game over !!!!!!");
            if (adbuz)
            {
                AdBuddizBinding.ShowAd();
                adbuz = false;
            }
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MainBg);
            GUI.DrawTexture(new Rect(Screen.width * .36f, Screen.height * .08f, Screen.width * 0.6f, Screen.height * .4f), gameOverBg);
            GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * .2f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty, skin.customStyles[13]);
            GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * .3f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty, skin.customStyles[14]);
            GUI.Label(new Rect(Screen.width * 0.10f, Screen.height * .22f, Screen.width * 0.05f, Screen.height * 0.02f), string.Empty + Global.deadCount + "/" + numberofenemies, skin.customStyles[12]);
            GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * .3f, 100, 20), string.Empty + Global.deadCount * 10, skin.customStyles[12]);
            // Continues in place instead of reloading: clears the loss, refills health, resets the
            // bar to its start length of 200 and shows the guns again.
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[5]))
            {
                Global.attack = false;
                HealthBar.curHealth = HealthBar.maxHealth;
                FindObjectOfType<HealthBar>().healthBarLength = 200f;
                adbuz = true;
                gunHanddler.showGuns();
            }
            if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[1]))
            {
                print("Restart...");
                
                print("Restart...");
                Global.attack = false;
                // Starts the device's large activity indicator before the scene load.
                this.Load();
                adbuz = true;
                Application.LoadLevel(selectedLevel + 1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[2]))
            {
                print("Main Menu...");
                Global.isPause = false;
                Global.isSucess = false;
                Global.attack = false;
                adbuz = true;
                Application.LoadLevel(0);
            }

        }
        else if (Global.isSucess)
        {
            if (adbuz)
            {
                AdBuddizBinding.ShowAd();
                adbuz = false;
            }
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), MainBg);
            GUI.DrawTexture(new Rect(Screen.width * .36f, Screen.height * .08f, Screen.width * 0.6f, Screen.height * .4f), buttonCleared);
            GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * .2f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty, skin.customStyles[13]);
            GUI.Button(new Rect(Screen.width * 0.02f, Screen.height * .3f, Screen.width * 0.15f, Screen.height * 0.08f), string.Empty, skin.customStyles[14]);
            GUI.Label(new Rect(Screen.width * 0.10f, Screen.height * .22f, Screen.width * 0.05f, Screen.height * 0.02f), string.Empty + Global.deadCount + "/" + numberofenemies, skin.customStyles[12]);
            GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * .3f, 100, 20), string.Empty + Global.deadCount * 10, skin.customStyles[12]);
            // The A and N keys act as shortcuts for the replay and next-level buttons.
            if (GUI.Button(new Rect(Screen.width * 0.42f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[1]) || Input.GetKeyDown(KeyCode.A))
            {
                print("Restart...");
                Global.isPause = false;
                Global.isSucess = false;
                adbuz = true;
                Application.LoadLevel(selectedLevel + 1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.61f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[0])||Input.GetKeyDown(KeyCode.N))
            {
                print("next level...");
                // Keeps checkDeath from setting Global.isSucess again while the load is pending.
                isLoadingNextLevel = true;
                Global.isSucess = false;
                PlayerPrefs.SetInt("selectedLevel", selectedLevel + 1);
                PlayerPrefs.Save();
                // unlockLevel only rises: finishing level 2 when unlockLevel is 5 leaves it at 5.
                // Scene 1, the same scene the title screen's play button opens, is then loaded.
                PlayerPrefs.SetInt("unlockLevel", Math.Max(PlayerPrefs.GetInt("unlockLevel", 1), selectedLevel + 1));
                PlayerPrefs.Save();
                adbuz = true;
                Application.LoadLevel(1);
            }
            if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * .35f, Screen.width * 0.12f, Screen.height * 0.1f), string.Empty, skin.customStyles[2]))
            {
                print("Main Menu...");
                adbuz = true;
                Application.LoadLevel(0);
            }
        }
    }
    /// <summary>
    /// Runs every frame from Update. GeneratePoints and HealthBar can also set Global.isSucess, so
    /// whichever of them first sees zero tagged enemies ends the level.
    /// </summary>
    void checkDeath()
    {
        GameObject[] autoEnemies = GameObject.FindGameObjectsWithTag("stag");
        if (autoEnemies.Length == 0)
        {
            if (!isLoadingNextLevel)
            {
                Global.isSucess = true;
            }
            else
            {
                return;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Pausing also clears Global.selectGuns; resuming shows the guns and re-enables the
            // input controller.
            if (!Global.isPause)
            {
                Global.isPause = true;
               Global.selectGuns = false;
                
            }
            else if (Global.isPause)
            {
                Global.isPause = false;
                gunHanddler.showGuns();
                inputControler.enabled = true;
            }
        }
        checkDeath();
    }
    void bombBlast()
    {
        if (Global.isSucess || Global.isPause || Global.attack || Global.selectGuns || !Global.attackOnPlayer)
        {
            return;
        }
        // The integer range excludes 4, so bombGeneratePoint needs at least four entries.
        Instantiate(bombexploin, bombGeneratePoint[UnityEngine.Random.Range(0, 4)].transform.position, Quaternion.identity);
        other.GetComponent<AudioSource>().Play();
    }
    void playFireSound()
    {
        if (Global.isSucess|| Global.isPause || Global.attack || Global.selectGuns || !Global.attackOnPlayer)
        {
            return;
        }
        source.Play();
    }
    void Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
    }
    void changeGun()
    {
        // Level 1 uses gun 1, level 2 gun 0, and levels 3 and 4 gun 2. Other levels make no
        // switch.
        if (selectedLevel == 1)
        {
            gunHanddler.SwitchGun(1);
        }
        else if (selectedLevel == 2)
        {
            gunHanddler.SwitchGun(0);
        }
        else if (selectedLevel == 3)
        {
            gunHanddler.SwitchGun(2);
        }
        else if (selectedLevel == 4)
        {
            gunHanddler.SwitchGun(2);
        }
        CancelInvoke("changeGun");
    }
}
