/*
 * Builds every scene in code. Register pairs each scene name with a builder method, and each
 * builder creates GameObjects, attaches the game's scripts and fills their public fields with
 * named placeholder assets, skins and child objects. The helpers Make, Art, Skin, Trigger, Sound
 * and Points make those pieces. Level hands the same instances to several scripts, so the sky
 * materials, the blast prefab, the bomb sound and the game-over texture are shared rather than
 * copied.
 */
using System;
using System.Linq;
using UnityEngine;

// The build's scenes, made in code as Unity would load them; art is blank placeholders.
public static class Scenes
{
	/// <summary>
	/// Set by the first Register call and never cleared, so later calls return at once and no scene
	/// is added twice.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (registered)
		{
			return;
		}
		registered = true;
		Engine.AddScene("Menu", Title);
		Engine.AddScene("LevelMenu", LevelMenu);
		// All five level names share the Level builder. The order of registration matters where
		// scenes are loaded by number: the tests load level n as scene n+1 and expect "Scene 4" as
		// scene 5.
		foreach (string level in new[] { "Scene 1", "Scene 2", "Scene 3", "Scene 4", "Ancient_Egypt" })
		{
			Engine.AddScene(level, Level);
		}
		Engine.AddScene("GunMenu", GunMenu);
	}

	static T Art<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}

	/// <summary>
	/// The order of the arguments sets each style's index in customStyles. A null leaves an unnamed
	/// style at its index, so later names keep their positions.
	/// </summary>
	static GUISkin Skin(params string[] names)
	{
		return new GUISkin { customStyles = Array.ConvertAll(names, n => new GUIStyle { name = n }) };
	}

	/// <summary>
	/// The parent is set before localPosition, so x and z are offsets from the parent when one is
	/// given; y is always 0.
	/// </summary>
	static GameObject Make(string name, float x, float z, Transform parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.tag = tag;
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, 0, z);
		return go;
	}

	static void Title()
	{
		FirstSceneScript title = Make("Title", 0, 0).AddComponent<FirstSceneScript>();
		title.skin = Skin("play", "more", "setting", "yes", "no");
		title.backgroung = Art<Texture>("background");
		title.playButton = Art<Texture>("play button");
		title.moreButton = Art<Texture>("more button");
		title.btnExit = Art<Texture>("exit dialog");
		title.btnsetting = Art<Texture>("setting button");
	}

	static GUISkin MenuSkin()
	{
		// Seven nulls push the names to the end: "home" is at index 7, "next" at 8, "play" at 9
		// and "previous" at 10.
		return Skin(null, null, null, null, null, null, null, "home", "next", "play", "previous");
	}

	static void LevelMenu()
	{
		GameObject menu = Make("Level menu", 0, 0);
		menu.AddComponent<AudioSource>();
		LevelMenu levels = menu.AddComponent<LevelMenu>();
		levels.skins = MenuSkin();
		levels.bg = Art<Texture>("level menu background");
		levels.levelboxbg = Art<Texture>("level box");
		levels.GameLevel1 = Art<Texture>("level 1");
		levels.Gamelevel2 = Art<Texture>("level 2");
		levels.Gamelevel3 = Art<Texture>("level 3");
		levels.GameLevel4 = Art<Texture>("level 4");
		levels.Gamelevel5 = Art<Texture>("level 5");
		levels.LevelLocked = Art<Texture>("lock");
		levels.buttonClick = Art<AudioClip>("click");
	}

	static void GunMenu()
	{
		GameObject menu = Make("Gun menu", 0, 0);
		menu.AddComponent<AudioSource>();
		GunMenu guns = menu.AddComponent<GunMenu>();
		guns.skins = MenuSkin();
		guns.bg = Art<Texture>("gun menu background");
		guns.gunPosition = Make("Gun position", 0, 3).transform;
		guns.GameLevel1 = Engine.Prefab(Make("Gun 1", 0, 0));
		guns.Gamelevel2 = Engine.Prefab(Make("Gun 2", 0, 0));
		guns.Gamelevel3 = Engine.Prefab(Make("Gun 3", 0, 0));
		guns.GameLevel4 = Engine.Prefab(Make("Gun 4", 0, 0));
		guns.LevelLocked = Art<Texture>("lock");
		guns.buttonClick = Art<AudioClip>("click");
		// GunSelectionScript receives the same texture object that was assigned to GunMenu.bg, not
		// a second one.
		menu.AddComponent<GunSelectionScript>().bg = guns.bg;
	}

	/// <summary>
	/// Layer 2 maps to mask bit 4 (1 &lt;&lt; 2). The soldier's mask of 1 leaves that bit out, so
	/// Physics.Linecast with that mask skips these reach and sight spheres.
	/// </summary>
	static GameObject Trigger(GameObject go, float radius)
	{
		SphereCollider reach = go.AddComponent<SphereCollider>();
		reach.isTrigger = true;
		reach.radius = radius;
		go.layer = 2;
		return go;
	}

	static GameObject Sound(string name, string clip)
	{
		GameObject go = Make(name, 0, 0);
		go.AddComponent<AudioSource>().clip = Art<AudioClip>(clip);
		return go;
	}

	/// <summary>
	/// Reads xz as x,z pairs, and the integer division drops an odd trailing value. Names are
	/// numbered from 1: the four bomb-point pairs give "Bomb point 1" at (-8, 0, 8) through "Bomb
	/// point 4" at (8, 0, -8).
	/// </summary>
	static GameObject[] Points(string name, params float[] xz)
	{
		GameObject[] points = new GameObject[xz.Length / 2];
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = Make(name + " " + (i + 1), xz[2 * i], xz[2 * i + 1]);
		}
		return points;
	}

	// Scenes 2-6: the level scene; the scripts read the level from PlayerPrefs "selectedLevel".
	static void Level()
	{
		GameObject player = Make("Player", 0, 0, null, "Player");
		player.AddComponent<SphereCollider>();
		GunHanddle gunHanddle = player.AddComponent<GunHanddle>();
		// Three guns sit as children of the player at 0.5 along z. The tests expect exactly one of
		// them to be active, chosen by level.
		gunHanddle.guns = new[] { Make("Gun 0", 0, 0.5f, player.transform), Make("Gun 1", 0, 0.5f, player.transform), Make("Gun 2", 0, 0.5f, player.transform) };
		Trigger(Make("Reach", 0, 0, player.transform, "attack"), 1.5f);

		GameObject game = Make("Game", 0, 0);
		game.AddComponent<AudioSource>();
		// Makes five sky materials, "sky 1" to "sky 5". MainGame gets the first four and
		// GeneratePoints gets all five, as the same objects.
		Material[] skies = Array.ConvertAll(new[] { 1, 2, 3, 4, 5 }, i => Art<Material>("sky " + i));
		// One blast object serves as both MainGame.bombexploin and BombBlast.prefeb. bombSound is
		// likewise shared by the other field of both scripts.
		Transform blast = Engine.Prefab(Make("Blast", 0, 0)).transform;
		GameObject bombSound = Sound("Bomb sound", "blast");

		MainGame main = game.AddComponent<MainGame>();
		// Style indices: next 0, restart 1, menu 2, resume 5, text 12, kills 13, score 14.
		main.skin = Skin("next", "restart", "menu", null, null, "resume", null, null, null, null, null, null, "text", "kills", "score");
		main.buttonPause = Art<Texture>("pause dialog");
		main.buttonCleared = Art<Texture>("cleared dialog");
		main.gameOverBg = Art<Texture>("game over dialog");
		main.MainBg = Art<Texture>("dim background");
		main.gunHanddle = gunHanddle;
		main.inputControler = player.AddComponent<FPSInputController>();
		main.bombexploin = blast;
		main.bombGeneratePoint = Points("Bomb point", -8, 8, 8, 8, -8, -8, 8, -8);
		main.other = bombSound;
		main.skb1 = skies[0];
		main.skb2 = skies[1];
		main.skb3 = skies[2];
		main.skb4 = skies[3];
		main.source = Sound("Fire sound", "fire").GetComponent<AudioSource>();

		HealthBar health = game.AddComponent<HealthBar>();
		health.sking = Skin("healthbg", "health");
		health.bgImage = Art<Texture2D>("health background");
		health.fgImage = Art<Texture2D>("health");
		health.gameOver = main.gameOverBg;
		health.EnergyLowsound = Sound("Energy low sound", "energy low");

		GameObject enemy = Make("Enemy", 0, 0, null, "stag");
		enemy.AddComponent<SphereCollider>();
		enemy.AddComponent<Animation>();
		AttackOnPlayer attack = enemy.AddComponent<AttackOnPlayer>();
		attack.status = enemy.AddComponent<Status>();
		attack.patrolBehavior = enemy.AddComponent<PatrolBehavior>();
		attack.attackAnimation = new[] { Art<AnimationClip>("attack 1"), Art<AnimationClip>("attack 2") };
		// The untagged Sight child is a 15-unit trigger, and its ActivateAllEnemies shares the
		// enemy's Status.
		Trigger(Make("Sight", 0, 0, enemy.transform), 15f).AddComponent<ActivateAllEnemies>().status = attack.status;

		GeneratePoints points = game.AddComponent<GeneratePoints>();
		points.generateObject = Engine.Prefab(enemy);
		points.generatingPoints = Array.ConvertAll(Points("Generating point", -20, -50, -10, -50, 0, -50, 10, -50, 20, -50), p => p.transform);
		Transform end = Make("Route end", 0, 0).transform;
		// Builds two routes. Each is a route point at x -10 or 10, z -30, followed by one end
		// transform at the origin that both routes share.
		points.patrolPoints = new[] { -10f, 10f }.Select(x => new GeneratePoints.PatrolPoints { points = new[] { Make("Route point", x, -30).transform, end } }).ToArray();
		points.walkAnimationList = new[] { Art<AnimationClip>("walk 1"), Art<AnimationClip>("walk 2") };
		points.runAnimationList = new[] { Art<AnimationClip>("run") };
		points.skb1 = skies[0];
		points.skb2 = skies[1];
		points.skb3 = skies[2];
		points.skb4 = skies[3];
		points.skb5 = skies[4];

		GeneratePerachuteEnemies drops = game.AddComponent<GeneratePerachuteEnemies>();
		// Places twelve parachutists at z 20 along x = 3i - 20, from -17 for i = 1 to 16 for i =
		// 12, all inactive. Each goes into public field enemy1 to enemy12 by reflection; if a
		// field is missing, GetField returns null and SetValue throws.
		for (int i = 1; i <= 12; i++)
		{
			GameObject parachutist = Make("Parachutist " + i, 3 * i - 20, 20, null, "stag");
			parachutist.AddComponent<Status>();
			parachutist.SetActive(false);
			typeof(GeneratePerachuteEnemies).GetField("enemy" + i).SetValue(drops, parachutist);
		}

		BombBlast blasts = game.AddComponent<BombBlast>();
		blasts.prefeb = blast;
		blasts.bombGeneratePoint = Points("Blast point", -12, 12, 0, 15, 12, 12);
		blasts.other = bombSound;

		game.AddComponent<BackgroundMusic>().bg = new[] { Art<AudioClip>("music 1"), Art<AudioClip>("music 2") };

		GameObject soldier = Make("Soldier", 0, 35, null, "stag");
		soldier.AddComponent<Animation>();
		EnemyController controller = soldier.AddComponent<EnemyController>();
		controller.status = soldier.AddComponent<Status>();
		controller.idleAnim = Art<AnimationClip>("idle");
		controller.attackAnim = Art<AnimationClip>("fire");
		controller.reloadAnim = Art<AnimationClip>("reload");
		controller.runAnim = Art<AnimationClip>("run");
		GameObject bullet = Engine.Prefab(Make("Bullet", 0, 0));
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<HitToPlayer>();
		controller.bullet = bullet.transform;
		controller.bulletPosition = Make("Muzzle", 0, 1, soldier.transform).transform;
		controller.seePlayerFrom = Make("Eyes", 0, 0.5f, soldier.transform).transform;
		controller.runTowrdsPlayer = true;
		// A mask value of 1 selects layer 0 only.
		controller.mask = new LayerMask { value = 1 };
		EnemyFireControl fire = soldier.AddComponent<EnemyFireControl>();
		fire.status = controller.status;
		fire.enemyFire = Make("Fire effect", 0, 1, soldier.transform);
		fire.enemyFire.SetActive(false);
	}
}
