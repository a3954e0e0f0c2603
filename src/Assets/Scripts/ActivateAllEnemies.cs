/*
 * Sets the shared Global.attackOnPlayer flag, read by EnemyFireControl, when an "attack"-tagged
 * collider enters this trigger.
 */
using UnityEngine;

public class ActivateAllEnemies : MonoBehaviour 
{
	
	public Status status;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "attack")
		{
			Global.attackOnPlayer = true;

		}
		
	}
	
}
