/*
 * Loads the level scene through Shell, advances the engine by frames or simulated seconds, and
 * checks the objects, animations, sounds, drawn screen lines and saved prefs that the game scripts
 * produce. Start clears PlayerPrefs and stores the level before loading. Until steps frames until
 * a condition holds, Guns reads which of the player's three guns are active, and All lists the
 * active objects with a given name. Keys and clicks go in as Shell commands such as "key Escape"
 * and "click resume".
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The level scene, as the example runs it.
public class LevelTests
{
	static string Start(int level)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("selectedLevel", level);
		// Level n is scene n + 1 because Menu and LevelMenu are registered first, so level 1 loads
		// "2".
		return Shell.Start((level + 1).ToString());
	}

	static void Until(Func<bool> condition)
	{
		// The 20000-frame cap turns a condition that never holds into a failed assertion rather
		// than an endless loop.
		for (int frame = 0; frame < 20000 && !condition(); frame++)
		{
			Engine.Frame();
		}
		Assert.True(condition());
	}

	static bool[] Guns()
	{
		return Array.ConvertAll(GameObject.Find("Player").GetComponent<GunHanddle>().guns, g => g.activeSelf);
	}

	static GameObject[] All(string name)
	{
		return Engine.activeObjects.FindAll(o => o.name == name).ToArray();
	}

	[Fact]
	public void LevelStartResetsTheFlagsAndShowsTheLevelsGunHudHealthAndSky()
	{
		// Both arrays are indexed by level, with index 0 unused. gun holds the index of the one
		// gun expected to be active, and enemies holds the total shown as "0/N".
		int[] gun = { 0, 1, 0, 2, 2 };
		int[] enemies = { 0, 10, 10, 18, 20 };
		for (int level = 1; level <= 4; level++)
		{
			// Set first so that the assertion shows that starting a level clears them.
			Global.attack = Global.isSucess = Global.attackOnPlayer = true;
			Start(level);
			Assert.False(Global.attack || Global.isSucess || Global.attackOnPlayer);
			Assert.Equal(Array.ConvertAll(new[] { 0, 1, 2 }, i => i == gun[level]), Guns());
			string screen = Shell.Run("show");
			Assert.Contains("text \"0/" + enemies[level] + "\"", screen);
			Assert.Contains("Box 0,0,200,32 health", screen);
			// Levels 1 to 3 expect "sky 1" to "sky 3"; level 4 expects no skybox at all.
			Assert.Equal(level < 4 ? "sky " + level : null, RenderSettings.skybox == null ? null : RenderSettings.skybox.name);
		}
	}

	[Fact]
	public void WavesSendAWalkingEnemyEverySevenSecondsUntilTheLevelsCount()
	{
		Start(1);
		GameObject first = GameObject.Find("Enemy(Clone)");
		// The first walking enemy appears at x -20 or -10, the first two generating points.
		Assert.Contains(first.transform.position.x, new[] { -20f, -10f });
		Engine.Run(0.1f);
		Assert.StartsWith("walk", first.GetComponent<Animation>().playing);
		Engine.Run(7f);
		Assert.Equal(2, All("Enemy(Clone)").Length);
		Engine.Run(40f);
		Assert.Equal(6, All("Enemy(Clone)").Length);
	}

	[Fact]
	public void AlertFiresDrainsHealthAndDropsTheLevelsParachutists()
	{
		// Indexed by level, and only levels 2 and 3 run. Level 3 drops all twelve parachutists and
		// drains health four times as fast.
		int[] parachutists = { 0, 0, 4, 12 };
		float[] drain = { 0, 0, 0.5f, 2f };
		for (int level = 2; level <= 3; level++)
		{
			Start(level);
			Until(() => Global.attackOnPlayer);
			Engine.Run(4f);
			Assert.Equal(parachutists[level], Engine.activeObjects.FindAll(o => o.name.StartsWith("Parachutist")).Count);
			Assert.NotNull(GameObject.Find("Fire effect"));
			Assert.True(GameObject.Find("Fire sound").GetComponent<AudioSource>().isPlaying);
			// Only level 2 expects a blast at x ±8, the bomb points that MainGame was given.
			Assert.Equal(level == 2, Engine.activeObjects.Exists(o => o.name == "Blast(Clone)" && Math.Abs(o.transform.position.x) == 8));
			HealthBar health = GameObject.Find("Game").GetComponent<HealthBar>();
			float before = health.healthBarLength;
			Engine.Run(1f);
			Assert.Equal(drain[level], before - health.healthBarLength, 1);
			Assert.False(GameObject.Find("Energy low sound").GetComponent<AudioSource>().isPlaying);
			// Forcing the bar down to 49 must start the energy-low sound within a second.
			health.healthBarLength = 49;
			Engine.Run(1f);
			Assert.True(GameObject.Find("Energy low sound").GetComponent<AudioSource>().isPlaying);
		}
	}

	[Fact]
	public void SoldierRunsAtThePlayerFiresReloadsAndIdlesWhenPaused()
	{
		Start(1);
		GameObject soldier = GameObject.Find("Soldier");
		Engine.Run(0.1f);
		Assert.Equal("run", soldier.GetComponent<Animation>().playing);
		Until(() => GameObject.Find("Bullet(Clone)") != null);
		// Starting from z 35, the soldier stops at z 30, turned to yaw 180 so that it faces -z
		// toward the player at the origin.
		Assert.Equal(30f, soldier.transform.position.z, 0);
		Assert.Equal(180f, soldier.transform.eulerAngles.y, 0);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		float z = bullet.transform.position.z;
		Engine.Run(0.1f);
		Assert.True(bullet.transform.position.z < z);
		// The bullet is still active 2.3 s after its z was read and gone by 2.6 s.
		Engine.Run(2.2f);
		Assert.Contains(bullet, Engine.activeObjects);
		Engine.Run(0.3f);
		Assert.DoesNotContain(bullet, Engine.activeObjects);
		Until(() => soldier.GetComponent<Animation>().playing == "reload");
		Shell.Run("key Escape");
		Assert.Equal("idle", soldier.GetComponent<Animation>().playing);
		Shell.Run("key Escape");
	}

	[Fact]
	public void EnemyThatReachesThePlayerAttacksAndEndsTheGame()
	{
		Start(1);
		Until(() => Global.attack);
		Assert.Contains(Engine.activeObjects, o => o.name == "Enemy(Clone)" && o.GetComponent<Animation>().playing.StartsWith("attack"));
		string screen = Shell.Run("show");
		Assert.Contains("kill-screen-effect", screen);
		Assert.Contains("game over dialog", screen);
		Assert.Equal(new[] { false, false, false }, Guns());
		Shell.Run("click resume");
		Assert.Equal(new[] { false, true, false }, Guns());
	}

	[Fact]
	public void GameOverWhenHealthIsGoneContinuesRestartsOrGoesToTheMenu()
	{
		Start(4);
		Until(() => Global.attackOnPlayer);
		// Walking enemy clones are destroyed every frame until the game ends, and it must end with
		// health at 0.
		Until(() => Shell.Run("destroy Enemy(Clone)") != null && Global.attack);
		Assert.Equal(0, HealthBar.curHealth);
		Assert.Contains("game over dialog", Shell.Run("show"));
		Shell.Run("click resume");
		Assert.False(Global.attack);
		Assert.Equal(100, HealthBar.curHealth);
		Until(() => Shell.Run("destroy Enemy(Clone)") != null && Global.attack);
		// Restart reloads the same level, Scene 4, as scene 5.
		Assert.Contains("loaded scene 5 \"Scene 4\"", Shell.Run("click restart"));
		Until(() => Global.attack);
		Assert.Contains("loaded scene 0", Shell.Run("click menu"));
	}

	[Fact]
	public void EscapePausesAndResumesRestartsOrGoesToTheMenu()
	{
		Start(1);
		Assert.Contains("AdBuddiz: ad shown", Shell.Run("key Escape"));
		Assert.Contains("pause dialog", Shell.Run("show"));
		Assert.Equal(new[] { false, false, false }, Guns());
		Shell.Run("key Escape");
		Assert.DoesNotContain("pause dialog", Shell.Run("show"));
		Assert.Equal(new[] { false, true, false }, Guns());
		Shell.Run("key Escape");
		Shell.Run("click resume");
		Assert.Equal(new[] { false, true, false }, Guns());
		Shell.Run("key Escape");
		Assert.Contains("loaded scene 2", Shell.Run("click restart"));
		Shell.Run("key Escape");
		Assert.Contains("loaded scene 0", Shell.Run("click menu"));
		Assert.False(Global.isPause);
	}

	[Fact]
	public void NoEnemyLeftClearsTheLevelAndUnlocksTheNext()
	{
		Start(1);
		// Removes the stag-tagged objects, the enemies, so none is left.
		Shell.Run("destroy stag");
		Engine.Frame();
		Assert.Contains("cleared dialog", Shell.Run("show"));
		Assert.Contains("loaded scene 1", Shell.Run("click next"));
		string prefs = File.ReadAllText("PlayerPrefs.txt");
		Assert.Contains("selectedLevel=2", prefs);
		Assert.Contains("unlockLevel=2", prefs);
		Start(1);
		// An unlock already past the next level stays at 4 after level 1 is cleared.
		PlayerPrefs.SetInt("unlockLevel", 4);
		Shell.Run("destroy stag");
		Shell.Run("key N");
		Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel", 0));
		Start(1);
		Shell.Run("destroy stag");
		Assert.Contains("loaded scene 2", Shell.Run("key A"));
		Shell.Run("destroy stag");
		Engine.Frame();
		Assert.Contains("loaded scene 0", Shell.Run("click menu"));
	}

	[Fact]
	public void BombsBlastEveryFiveSecondsAtThreePointsWithTheirSound()
	{
		Start(1);
		Engine.Run(5.1f);
		GameObject[] blasts = All("Blast(Clone)");
		Assert.Equal(2, blasts.Length);
		Assert.All(blasts, b => Assert.Contains(b.transform.position.ToString(), new[] { "(-12.0, 0.0, 12.0)", "(0.0, 0.0, 15.0)", "(12.0, 0.0, 12.0)" }));
		Assert.True(GameObject.Find("Bomb sound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void MusicPlaysOnlyWhenItIsOn()
	{
		foreach (string on in new[] { "True", "False" })
		{
			Start(1);
			PlayerPrefs.SetString("MusicOn", on);
			// Reloaded after MusicOn is set, so the new scene starts with the setting already
			// stored.
			Shell.Start("2");
			Engine.Run(30f);
			AudioSource music = GameObject.Find("Game").GetComponent<AudioSource>();
			Assert.Equal(on == "True", music.isPlaying && music.playing.name.StartsWith("music"));
		}
	}
}
