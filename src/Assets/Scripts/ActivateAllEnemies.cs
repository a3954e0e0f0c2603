using UnityEngine;

public class ActiveAllEnemies : MonoBehaviour 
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
