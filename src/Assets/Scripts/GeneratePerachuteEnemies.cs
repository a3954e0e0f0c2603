/*
 * Switches on pre-placed enemy objects once the player comes under attack, on levels 2 and 3 only.
 * Awake reads the chosen level from player preferences, and Start schedules a poll every 4
 * seconds. The poll waits for Global.attackOnPlayer, activates its group, cancels its own repeat
 * and sets Global.perachute.
 */
using UnityEngine;

public class GeneratePerachuteEnemies : MonoBehaviour {
    int totalGenPoints;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    //level 3
    public GameObject enemy5;
    public GameObject enemy6;
    public GameObject enemy7;
    public GameObject enemy8;
    public GameObject enemy9;
    public GameObject enemy10;
    public GameObject enemy11;
    public GameObject enemy12;
    int selectedLevel;
	// Use this for initialization
	void Awake () {
        selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
        totalGenPoints = 0;
	}
	
	void Start () {
        // If any of these flags is already set when the scene starts, nothing is scheduled for
        // this object.
        if (Global.isSucess || Global.isPause || Global.attack)
        {
            print("paused !!!!");
            return;
        }
        if (selectedLevel == 2)
        {
            InvokeRepeating("generatePerachuteEnemiees", 0, 4);
        }
        else if (selectedLevel == 3)
        {
            InvokeRepeating("generatePerachuteEnemieesLevelthree", 0, 4);
        }
	}
    void Update()
    {
       
    }
    /// <summary>
    /// Level 2 enables only the first four objects, while the level-3 poll below enables all
    /// twelve. Each body runs at most once, because it cancels its own repeat.
    /// </summary>
    void generatePerachuteEnemiees()
    {
        if (Global.attackOnPlayer)
        {
            enemy1.SetActive(true);
            enemy2.SetActive(true);
            enemy3.SetActive(true);
            enemy4.SetActive(true);
            CancelInvoke("generatePerachuteEnemiees");
            Global.perachute = true;
        }
    }
    void generatePerachuteEnemieesLevelthree()
    {
        if (Global.attackOnPlayer)
        {
            enemy1.SetActive(true);
            enemy2.SetActive(true);
            enemy3.SetActive(true);
            enemy4.SetActive(true);
            enemy5.SetActive(true);
            enemy6.SetActive(true);
            enemy7.SetActive(true);
            enemy8.SetActive(true);
            enemy9.SetActive(true);
            enemy10.SetActive(true);
            enemy11.SetActive(true);
            enemy12.SetActive(true);
            CancelInvoke("generatePerachuteEnemieesLevelthree");
            Global.perachute = true;
        }
    }
}
