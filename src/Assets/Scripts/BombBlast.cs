/*
 * Unless isSucess or isPause is already set when Start runs, spawns prefeb every 5 s from time
 * zero and plays other's AudioSource; flags set later don't stop it.
 */
using System;
using UnityEngine;

public class BombBlast : MonoBehaviour 
{

	public Transform prefeb;
	public GameObject[] bombGeneratePoint ;
	private int totalGenPoints;
	public GameObject other;
	// Use this for initialization
	void Start () 
	{
		if (Global.isSucess || Global.isPause)
		{
			Debug.Log ("paused !!!!");
		}
		else
		{
			InvokeRepeating("generateBlast", 0.0f , 5.0f);

		}
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
	void generateBlast()
	{
		// The index is 0, 1 or 2, so bombGeneratePoint needs at least three entries.
		Instantiate(prefeb, bombGeneratePoint[UnityEngine.Random.Range(0,3)].transform.position, Quaternion.identity);
		other.GetComponent<AudioSource>().Play();
	}
}
