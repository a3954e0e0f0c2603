/*
 * Drives a ranged enemy each frame. It does nothing once status.hp is 0 or below, and idles while
 * paused, when HealthBar.curHealth is 0 or below, or when the player is beyond activationDistance.
 * Beyond attackDist it turns toward the player, and runs too if runTowrdsPlayer is set; within
 * attackDist it attacks. A volley needs line of sight, and BulletFire paces volleys by fireRate,
 * pauses after each 15, and reloads when the magazine is empty.
 */
using System;
using UnityEngine;

public class EnemyController : MonoBehaviour  {

	public AnimationClip idleAnim;
	public AnimationClip attackAnim;
	public AnimationClip reloadAnim;
	public AnimationClip runAnim;
	
	public Transform bullet;
	public Transform bulletPosition;
	public int activationDistance = 40;
	public float attackDist = 30f;
	public float runSpeed = 2f;
    float localSpeed = 5f;

    public Transform flamePos;
    public Transform player;
	public Transform seePlayerFrom;
	public Status status;
	public bool runTowrdsPlayer = false ;
	
	float time;
	/// <summary>
	/// The earliest Time.time at which the next volley may fire.
	/// </summary>
	float nextFire =0;
	/// <summary>
	/// The Time.time until which Attack holds fire after a burst.
	/// </summary>
	float stopFiringForSomeTime = 0;
    /// <summary>
    /// Counts volleys since the last pause; the 15th volley triggers a random 2–5 s break.
    /// </summary>
    int countBullets = 0;
	public float bulletSpeed = 100f;

	public int totalBulletsFireInSingleShoot = 1;
    public int currentBulletsInMagazine = 30;
	public int maximumBulletsInMagazine = 30;
	/// <summary>
	/// Reserve rounds; ReloadGun refills the magazine from this.
	/// </summary>
	public int totalBullets = 900000;
	public float fireRate = 0.2f;
	public float reloadTime = 2f;
	/// <summary>
	/// The Time.time at which the current reload ends; it is only read while isReloading is true.
	/// </summary>
	float tempReloadTime = 2f;
    public GameObject flame;
	 bool isReloading = false;

	 /// <summary>
	 /// The layers that the line-of-sight Linecast tests against.
	 /// </summary>
	 public LayerMask mask;

    float tempspeed;
	
	
	// Use this for initialization
	void Start () 
	{
		// Falls back to the scene object named "Player" when no target is assigned.
		if(player == null)
		{
			player = GameObject.Find("Player").transform;
			        }
        tempspeed = localSpeed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(status.hp <= 0)
			return;

		if(Global.isPause ||  (HealthBar.curHealth <= 0))
		{
			animation.Play(idleAnim.name, PlayMode.StopAll);
			return;
		}
		// With the defaults of 40 and 30, at 35 units the enemy only turns to face the player, at
		// 25 it attacks, and at 45 it idles.
		if(Vector3.Distance(player.position, transform.position) <= activationDistance)
		{
			
			float dist_to_player = Vector3.Distance(transform.position, player.position);
			
			if(dist_to_player > attackDist) 
			{
				if(runTowrdsPlayer){
				RunTowardsPlayer();}
                localSpeed = tempspeed;
				// A Slerp factor of 9*deltaTime turns about 15% of the remaining angle per frame
				// at 60 fps. Keeping only the yaw stops the enemy from tilting when heights
				// differ.
				transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), Time.deltaTime * 9f);
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			}
			else if(dist_to_player <= attackDist)
			{
                localSpeed = 0;
				Attack();
			}
			else 
			{
				animation.Play(idleAnim.name, PlayMode.StopAll);
			}
		}
		else
		{
			animation.Play(idleAnim.name, PlayMode.StopAll);
		}
	}
	
	/// <summary>
	/// Snaps facing straight at the player, including pitch, and then moves runSpeed units per
	/// second along local forward. This runs before Update's yaw-only reset, so the step uses the
	/// unflattened direction.
	/// </summary>
	void RunTowardsPlayer()
	{
		
		animation.Play(runAnim.name, PlayMode.StopAll);
		transform.forward = player.position - transform.position ;
		transform.Translate(Vector3.forward * runSpeed * Time.deltaTime);
		
	}

	
	/// <summary>
	/// Fires only when any burst pause has expired and the player is in sight. Otherwise it shows
	/// idle unless a reload is under way, so the reload clip isn't cut off. In both cases the enemy
	/// keeps turning.
	/// </summary>
	void Attack()
	{
		if(Time.time > stopFiringForSomeTime && IsPlayerInFront())
		{
			BulletFire();
		}
		else if(!isReloading)
		{
			animation.Play(idleAnim.name, PlayMode.StopAll);
		}			
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(player.position - transform.position), Time.deltaTime * 9f);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
	}
    void Spark()
    {

        // Each run schedules the next one 25 s later, so once started it keeps repeating.
        GameObject newExplode = Instantiate(flame, flamePos.transform.position, flamePos.transform.rotation) as GameObject;
        Destroy(newExplode, 0.00000007f);
        print("Spark");
        
        Invoke("Spark", 25);

    }
	void BulletFire()
	{
		// The reload ends lazily: isReloading is cleared on the first call after tempReloadTime
		// has passed.
		if(isReloading && tempReloadTime < Time.time)
		{
			isReloading =false;
		}
		if(Time.time > nextFire && !isReloading)
		{
			if(currentBulletsInMagazine > 0)
			{
				animation.Play(attackAnim.name ,PlayMode.StopAll);
				    for (int i = 1; i <= totalBulletsFireInSingleShoot; i++)
				    {
				
				  // The velocity does the aiming: the unit vector to the player times bulletSpeed,
				  // which is 100 units/s by default. Each bullet is destroyed after 2.5 s.
				  Transform newBullet = Instantiate(bullet,bulletPosition.position, player.rotation)as Transform ;
                     Vector3 aimDir = ((player.position) - bulletPosition.position).normalized *bulletSpeed;
                    newBullet.rigidbody.velocity = aimDir;
					
					Destroy(newBullet.gameObject,2.5f);
					currentBulletsInMagazine --;
                        }
				// With fireRate 0.2, this allows at most 5 volleys per second.
				nextFire = Time.time + fireRate;
				countBullets ++;
				// After 15 volleys, roughly 3 s of fire at the default rate, a random pause of 2–5
				// s is set, and Attack checks it.
				if(countBullets > 14)
				{
					countBullets = 0;
					stopFiringForSomeTime = UnityEngine.Random.Range(2f,5f) + Time.time;
				}
				
			}
			else
			{
			//reload
			ReloadGun();
			}
		}
	}
	/// <summary>
	/// Sets the magazine to full when the reserve allows it; otherwise it moves in all remaining
	/// rounds. For example, a reserve of 20 with a max of 30 leaves a magazine of 20 and a reserve
	/// of 0. With no reserve, each call just re-enters here and nothing is fired.
	/// </summary>
	void ReloadGun()
    {

        isReloading = true;
		if(totalBullets >0)
		{
        animation.Play(reloadAnim.name,PlayMode.StopAll);
		tempReloadTime = Time.time + reloadTime;
		if(totalBullets >= maximumBulletsInMagazine)
		{
			totalBullets -= maximumBulletsInMagazine;
			currentBulletsInMagazine = maximumBulletsInMagazine;
		}
		else
		{
			currentBulletsInMagazine = totalBullets;
			totalBullets = 0;
		}
		
		}
    }  
	
	bool IsPlayerInFront()
   {
		RaycastHit hit;
       // True only when the first thing hit is tagged "Player". A green line means sight and red
       // means nothing was hit; hitting an obstacle draws no line.
       bool ishit = Physics.Linecast(seePlayerFrom.position, player.position , out hit, mask.value);

       if (ishit)
       {
           if (hit.collider.tag == "Player")
           {
               Debug.DrawLine(seePlayerFrom.position, player.position, Color.green, 0.5f);
               return true;
           }
       }
       else
       {
           Debug.DrawLine(seePlayerFrom.position, player.position, Color.red, 0.5f);

       }
        return false;
     }

	  /// <summary>
	  /// Shows the two ranges in the editor: blue for activation and red for attack.
	  /// </summary>
	  void OnDrawGizmosSelected () 
	  {
	 		Gizmos.color = Color.blue;
        	Gizmos.DrawWireSphere (transform.position, activationDistance);
			Gizmos.color = Color.red;
        	Gizmos.DrawWireSphere (transform.position, attackDist);
      }



}
