/*
 * Holds an object's hit points, starting at 100.
 */
using UnityEngine;

public class Status : MonoBehaviour
{
	public float hp = 100;
}
