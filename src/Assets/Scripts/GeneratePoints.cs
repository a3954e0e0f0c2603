/*
 * Spawns patrolling enemies at fixed intervals and decides when a level's spawning is done. Awake
 * reads the chosen level, zeroes the shared enemy counter, sets the skybox for some levels and
 * starts WalkOnAtATime every 7 seconds. Update keeps totalGenPoints, the number of spawn points in
 * use, in step with the level. Each WalkOnAtATime call clones generateObject at one of those
 * points, gives it a random patrol route and walk settings, and counts it. When the level's quota
 * is reached it stops and can declare success.
 */
using UnityEngine;

public class GeneratePoints : MonoBehaviour {
    /// <summary>
    /// Wraps one patrol route so an array of routes can be edited in the inspector; each spawned
    /// enemy gets one route from patrolPoints at random.
    /// </summary>
    [System.Serializable]
    public class PatrolPoints
    {
        public Transform[] points;
    }
    public PatrolPoints[] patrolPoints;
    public GameObject generateObject;
    public GameObject secondGenerateObject;

    public Transform[] generatingPoints;

    public AnimationClip[] walkAnimationList;
    public AnimationClip[] runAnimationList;
    int selectedLevel;
    public float walkSpeed = 1.0f;
    public float runSpeed = 2.0f;
    /// <summary>
    /// Seconds between spawns: with level 1's quota of 6, calls run at 0, 7, 14, 21, 28 and 35
    /// seconds, and blocked calls don't count, so pauses push this later.
    /// </summary>
    float enemyGenerateTime = 7.0f;

    public Material skb1;
    public Material skb2;
    public Material skb3;
    public Material skb4;
    public Material skb5;
    int totalGenPoints;
	// Use this for initialization
	void Awake () {
        selectedLevel = PlayerPrefs.GetInt("selectedLevel", 1);
        // Global.enemyCounter is static, so it is zeroed on each scene load before any spawn.
        Global.enemyCounter = 0;
        if (selectedLevel == 1)
        {
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
            // Levels 4 and 6 to 10 keep the scene's own skybox.
            RenderSettings.skybox = skb1;
        }
        else if (selectedLevel == 2)
        {
            print("level2");

            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
            RenderSettings.skybox = skb2;
        }
        else if (selectedLevel == 3)
        {
            print("level3");
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
            RenderSettings.skybox = skb3;

        }
        else if (selectedLevel == 4)
        {
            print("level4");
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);

        }
        else if (selectedLevel == 5)
        {
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
            RenderSettings.skybox = skb4;

        }
        else if (selectedLevel == 6)
        {
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
        }
        else if (selectedLevel == 7)
        {
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
        }
        else if (selectedLevel == 8)
        {
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
        }
        else if (selectedLevel == 9)
        {
            print("9");
            // Only level 9 activates secondGenerateObject.
            secondGenerateObject.SetActive(true);
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
        }
        else if (selectedLevel == 10)
        {
            InvokeRepeating("WalkOnAtATime", 0, enemyGenerateTime);
        }
	}
    void Start()
    {

    }
    void Update()
    {
        // Sets how many entries of generatingPoints WalkOnAtATime picks from: 3 on level 3, 4 on
        // levels 5 and 7, 5 on level 9 and 2 otherwise. generatingPoints must therefore hold at
        // least that many. Before the first Update the value is 0, and Random.Range(0, 0) returns
        // 0, so such a spawn uses the first point.
        if (selectedLevel == 3)
        {
            totalGenPoints = 3;
        }
        else if (selectedLevel == 5)
        {
            totalGenPoints = 4;
        }
        else if (selectedLevel == 7)
        {
            totalGenPoints = 4;
        }
        else if (selectedLevel == 9)
        {
            totalGenPoints = 5;
        }
        else
        {
            totalGenPoints = 2;
        }
    }
    void WalkOnAtATime()
    {
        // A blocked call returns before incrementing the counter, so time spent paused, in gun
        // selection or after a win or loss doesn't use up the quota.
        if (Global.isPause || Global.attack || Global.isSucess || Global.selectGuns)
        {
            return;
        }
        Global.enemyCounter++;
        // Integer Random.Range excludes the upper bound, so with totalGenPoints 2 the index is 0
        // or 1.
        GameObject obj = Instantiate(generateObject, generatingPoints[Random.Range(0, totalGenPoints)].transform.position, Quaternion.identity) as GameObject;
        PatrolBehavior enemy = obj.GetComponent<PatrolBehavior>();
        enemy.patrolPoints = patrolPoints[Random.Range(0, patrolPoints.Length)].points;
        enemy.patrolWalkAnimationList = walkAnimationList;
        enemy.patrolWalkSpeed = walkSpeed;
        // Counts live objects tagged "stag"; the win below needs zero at the moment the quota is
        // reached.
        GameObject[] autoEnemies = GameObject.FindGameObjectsWithTag("stag");
        // Quotas for levels 1 to 10 are 6, 8, 10, 12, 12, 12, 14, 16, 18 and 20. Reaching one
        // cancels the repeat. If tagged enemies are still alive, this call leaves Global.isSucess
        // unset, and MainGame.checkDeath sets it once none remain.
        if (selectedLevel == 1)
        {
            if (Global.enemyCounter >= 6)
            {
                CancelInvoke("WalkOnAtATime");
                print("cleared level");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel==2)
        {
            if (Global.enemyCounter >= 8)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 3)
        {
            if (Global.enemyCounter >= 10)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 4)
        {
            if (Global.enemyCounter >= 12)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 5)
        {
            if (Global.enemyCounter >= 12)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 6)
        {
            if (Global.enemyCounter >= 12)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 7)
        {
            if (Global.enemyCounter >= 14)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 8)
        {
            if (Global.enemyCounter >= 16)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        } 
        else if (selectedLevel == 9)
        {
            if (Global.enemyCounter >= 18)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
        else if (selectedLevel == 10)
        {
            if (Global.enemyCounter >= 20)
            {
                CancelInvoke("WalkOnAtATime");
                if (autoEnemies.Length == 0)
                {
                    Global.isSucess = true;
                    print("won");
                }
            }
        }
    }
    /// <summary>
    /// Spawns like WalkOnAtATime, but over every entry of generatingPoints and with a choice
    /// between run and walk settings. Once 9 or more tagged enemies exist, it restarts its own
    /// repeat with a 13-second delay and a 15-second period.
    /// </summary>
    void WalkAndRun()
    {
        GameObject obj = Instantiate(generateObject, generatingPoints[Random.Range(0, generatingPoints.Length)].transform.position, Quaternion.identity) as GameObject;
        PatrolBehavior enemy = obj.GetComponent<PatrolBehavior>();
        enemy.patrolPoints = patrolPoints[Random.Range(0, patrolPoints.Length)].points;
        // Random.Range(0, 2) yields 0 or 1, giving each enemy an even chance of running.
        if (Random.Range(0, 2) == 1)
        {
            enemy.patrolWalkAnimationList = runAnimationList;
            enemy.patrolWalkSpeed = runSpeed;
        }
        else
        {
            enemy.patrolWalkAnimationList = walkAnimationList;
            enemy.patrolWalkSpeed = walkSpeed;
        }
        GameObject[] autoEnemies = GameObject.FindGameObjectsWithTag("stag");
        if (autoEnemies.Length >= 9)
        {
            CancelInvoke("WalkAndRun");
            InvokeRepeating("WalkAndRun", 13, 15);
        }
    }
}
