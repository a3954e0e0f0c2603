/*
 * Checks how enemy patrols and the player's gun switching behave in a running level scene. Each
 * test starts "Scene 1" with cleared preferences.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules the level scene rests on, through its classes as the scene joins them.
public class RuleTests
{
	/// <summary>
	/// Heading in degrees around the vertical axis for facing along a direction, compared with the
	/// patrol's own rotation.
	/// </summary>
	static float Yaw(Vector3 direction)
	{
		return Quaternion.LookRotation(direction).eulerAngles.y;
	}

	[Fact]
	public void PatrolWalksFromPointToPointFacingWhereItGoesAndStandsStillWhenTheGameStops()
	{
		PlayerPrefs.DeleteAll();
		Shell.Start("Scene 1");
		// Gives the enemy clone time to appear before it is looked up.
		Engine.Run(0.1f);
		PatrolBehavior patrol = GameObject.Find("Enemy(Clone)").GetComponent<PatrolBehavior>();
		Vector3 first = patrol.patrolPoints[0].position;
		float distance = Vector3.Distance(patrol.transform.position, first);
		Engine.Run(1f);
		// One second of walking brings it patrolWalkSpeed closer to its first point, checked to
		// one decimal place.
		Assert.Equal(distance - patrol.patrolWalkSpeed, Vector3.Distance(patrol.transform.position, first), 1);
		Assert.Equal(Yaw(first - patrol.transform.position), patrol.transform.eulerAngles.y, 1);
		Assert.StartsWith("walk", patrol.animation.playing);
		Engine.Run(distance);
		Vector3 next = patrol.patrolPoints[1].position;
		Assert.Equal(Yaw(next - first), patrol.transform.eulerAngles.y, 1);
		// Each stop flag is set on its own and must hold the enemy still for a second. It is then
		// cleared so the next flag is tested alone.
		foreach (System.Action<bool> stop in new System.Action<bool>[] { b => Global.isPause = b, b => Global.attack = b, b => Global.isSucess = b })
		{
			stop(true);
			Vector3 before = patrol.transform.position;
			Engine.Run(1f);
			Assert.Equal(before.ToString(), patrol.transform.position.ToString());
			stop(false);
		}
	}

	[Fact]
	public void GunHanddleShowsOnlyTheSwitchedGunHidesThemAllAndShowsItAgain()
	{
		PlayerPrefs.DeleteAll();
		Shell.Start("Scene 1");
		GunHanddle handdle = GameObject.Find("Player").GetComponent<GunHanddle>();
		handdle.SwitchGun(2);
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(handdle.guns, g => g.activeSelf));
		handdle.HideAllGuns();
		Assert.Equal(new[] { false, false, false }, System.Array.ConvertAll(handdle.guns, g => g.activeSelf));
		// Showing the guns again brings back only the last switched gun, index 2.
		handdle.showGuns();
		Assert.Equal(new[] { false, false, true }, System.Array.ConvertAll(handdle.guns, g => g.activeSelf));
	}
}
