/*
 * Drains the player's on-screen energy bar while the player is under attack and turns an empty bar
 * into a loss. Update calls AddjustCurrentHealth each frame, which shrinks healthBarLength by a
 * per-level amount and checks how many "stag"-tagged enemies are alive. It then sets Global.attack
 * for a loss or Global.isSucess for a win, and OnGUI draws the bar from the same length.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
    /// <summary>
    /// Static, so MainGame can reset curHealth on scene start and when the player continues.
    /// </summary>
    public static int maxHealth = 100;
    public static float curHealth = 100;
    public Texture2D bgImage;
    public Texture2D fgImage;
    public GUISkin sking;
    public float healthBarLength;
    private bool isOutOfHealth;
    public Texture gameOver;
    public GameObject EnergyLowsound;
    int selectedLevel;

    void Start () {
        healthBarLength = 200f;
        InvokeRepeating("playEnergySound", 0, 1);
	}
	
	// Update is called once per frame
	void Update () {
        if (Global.isPause || Global.attack || Global.isSucess || Global.selectGuns || !Global.attackOnPlayer)
        {
            return;
        }
        AddjustCurrentHealth(2);
	}
    void OnGUI()
    {
        if (Global.isPause || Global.attack || Global.isSucess)
        {
            return;
        }
        // The 200-pixel-wide group clips the 1000-wide background box to 200, and the foreground
        // box is healthBarLength wide.
        GUI.BeginGroup(new Rect(0, 0, 200, Screen.height * 0.3f));
        GUI.Box(new Rect(0, 0, 1000, 32), string.Empty, sking.customStyles[0]);
        GUI.Box(new Rect(0, 0, healthBarLength, 32), string.Empty, sking.customStyles[1]);
        GUI.EndGroup();
    }
    public void AddjustCurrentHealth(int adj)
    {
        GameObject[] autoEnemies = GameObject.FindGameObjectsWithTag("stag");
        if (Global.attackOnPlayer)
        {
            selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
            // The drain is per frame: from 200 at 0.05 a frame the bar empties after 4000 frames,
            // about 67 seconds at 60 frames per second.
            if (selectedLevel == 1)
            {
                healthBarLength -= 0.01f * 1;
            }
            else if (selectedLevel == 2)
            {
                healthBarLength -= 0.01f * 1;
            }
            else if (selectedLevel == 3)
            {
                healthBarLength -= 0.04f * 1;
            }
            else 
            {
                healthBarLength -= 0.05f * 1;
            }
        }
        // A length of exactly 0 matches neither branch.
        if (healthBarLength < 0 && autoEnemies.Length > 0)
        {
            curHealth = 0;
            print("health bar Zero ");
            isOutOfHealth = true;
            Global.attack = true;
        }
        else if(healthBarLength > 0 && autoEnemies.Length <= 0)
        {
            Global.isSucess = true;
            print("Sucess ");
        }
        if (curHealth > maxHealth)
        {
            curHealth = maxHealth;
        }
        if (maxHealth < 1)
        {
            maxHealth = 1;
        }
    }
    void playEnergySound()
    {
        if (Global.isSucess || Global.isPause || Global.attack || Global.selectGuns || !Global.attackOnPlayer)
        {
            return;
        }
        // Runs once a second from Start's repeat, so the warning replays every second while the
        // bar is below 50.
        if (healthBarLength < 50)
        {
            EnergyLowsound.GetComponent<AudioSource>().Play();
        }
    }
}
