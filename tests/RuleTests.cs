using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules the jobs rest on, through the classes as the scripts use them.
public class RuleTests
{
	static T Scene<T>(string name, System.Func<T> build)
	{
		T made = default(T);
		Engine.AddScene(name, () => made = build());
		Engine.LoadLevel(name);
		return made;
	}

	[Fact]
	public void PatrolWalksItsRouteFacingWhereItGoesAndStandsStillWhenTheGameStops()
	{
		PatrolBehavior patrol = Scene("Patrol", () =>
		{
			GameObject enemy = Engine.Prefab(new GameObject("Enemy"));
			enemy.AddComponent<Animation>();
			enemy.AddComponent<PatrolBehavior>();
			Transform first = new GameObject("First").transform;
			first.position = new Vector3(0, 0, 2);
			Transform second = new GameObject("Second").transform;
			second.position = new Vector3(2, 0, 2);
			// as GeneratePoints.WalkOnAtATime hands a copy its route
			PatrolBehavior copy = (Object.Instantiate(enemy, Vector3.zero, Quaternion.identity) as GameObject).GetComponent<PatrolBehavior>();
			copy.patrolPoints = new Transform[] { first, second };
			copy.patrolWalkAnimationList = new AnimationClip[] { new AnimationClip { name = "walk" } };
			copy.patrolWalkSpeed = 2f;
			return copy;
		});
		Global.isPause = Global.attack = Global.isSucess = false;
		Engine.Run(0.5f);
		Assert.Equal("walk", patrol.animation.playing);
		Assert.Equal(1f, patrol.transform.position.z, 1);
		Assert.Equal(0f, patrol.transform.eulerAngles.y, 1);
		Engine.Run(1.5f);
		Assert.Equal(90f, patrol.transform.eulerAngles.y, 1);
		Assert.Equal(2f, patrol.transform.position.x, 1);
		Engine.Run(1f);
		Assert.Equal(270f, patrol.transform.eulerAngles.y, 1);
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
		GunHanddle handdle = Scene("Guns", () =>
		{
			GunHanddle player = new GameObject("Player").AddComponent<GunHanddle>();
			player.guns = new GameObject[] { new GameObject("Gun 0"), new GameObject("Gun 1"), new GameObject("Gun 2") };
			return player;
		});
		handdle.SwitchGun(1);
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(handdle.guns, g => g.activeSelf));
		handdle.HideAllGuns();
		Assert.Equal(new[] { false, false, false }, System.Array.ConvertAll(handdle.guns, g => g.activeSelf));
		handdle.showGuns();
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(handdle.guns, g => g.activeSelf));
	}
}
