/*
 * Moves its object through patrolPoints in order, looping back to the first, at patrolWalkSpeed
 * units per second, after starting one randomly picked walk animation. Nothing moves while
 * Global.isPause, attack or isSucess is set. Within one frame's step of a point, it snaps there
 * and targets the next point.
 */
using UnityEngine;

public class PatrolBehavior : MonoBehaviour
{
	public Transform[] patrolPoints;
	public AnimationClip[] patrolWalkAnimationList;
	public float patrolWalkSpeed = 1.0f;
	int currentPoint = 0;

	void Start()
	{
		animation.Play(patrolWalkAnimationList[Random.Range(0, patrolWalkAnimationList.Length)].name, PlayMode.StopAll);
	}

	void Update()
	{
		if (Global.isPause || Global.attack || Global.isSucess)
		{
			return;
		}
		Vector3 target = patrolPoints[currentPoint].position;
		float step = patrolWalkSpeed * Time.deltaTime;
		if (Vector3.Distance(transform.position, target) <= step)
		{
			transform.position = target;
			currentPoint = (currentPoint + 1) % patrolPoints.Length;
			return;
		}
		transform.forward = target - transform.position;
		transform.Translate(Vector3.forward * step);
	}
}
