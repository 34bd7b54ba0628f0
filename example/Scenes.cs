// The host's part: what Unity's scene files would hold, built in code. Missing art is a blank sprite named after its object.
using System;
using UnityEngine;

public static class Scenes
{
	// Starts the game in a scene and plays its first frame; LoadLevel hands later scenes to Build.
	public static void Load(string scene)
	{
		Application.sceneLoader = Build;
		Application.LoadLevel(scene);
		Host.Frame();
		Host.Frame();
	}

	public static void Wait(float seconds)
	{
		for(int i = 0; i < Math.Round(seconds / Host.step); i++)
		{
			Host.Frame();
		}
	}

	static void Build(string scene)
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		if(scene == "Game")
		{
			Game();
		}
		else if(scene == "QueenTest")
		{
			QueenTest();
		}
		else
		{
			GameObject button = Sprite(new GameObject("Button"));
			button.transform.localScale = new Vector3(3, 1, 1);
			button.AddComponent<BoxCollider2D>();
			button.AddComponent<Button>().scene = scene == "Menu" ? "Game" : "Menu";
		}
	}

	static void Game()
	{
		GameObject pool = Pool();
		Selector selector = Selector();

		// Prefabs: each upgraded form fights at level 1 and has no upgrade of its own.
		BlankChild child = Unit(Friendly("Child"), selector, pool, 20, 0, 5).AddComponent<BlankChild>();
		child.gameObject.AddComponent<Rigidbody2D>();
		child.soldierSingle = Soldier("Soldier", selector, pool, 60, 20, Upgraded(Soldier("Soldier+", selector, pool, 80, 20, null)));
		child.soldierSingleCost = 10;
		child.soldierMulti = Swarm("Swarm", selector, pool, 40, 10, Upgraded(Swarm("Swarm+", selector, pool, 60, 20, null)));
		child.soldierMultiCost = 15;
		child.healer = Healer("Healer", selector, pool, 30, 5, Upgraded(Healer("Healer+", selector, pool, 50, 10, null)));
		child.healerCost = 15;

		GameObject sweeper = new GameObject("Sweeper", true) { tag = "Swiper" };
		sweeper.transform.position = new Vector3(-6.7f, 0, 0);
		sweeper.transform.localScale = new Vector3(1, 40, 1);
		sweeper.AddComponent<Camera>();
		sweeper.AddComponent<Rigidbody2D>();
		sweeper.AddComponent<BoxCollider2D>();
		sweeper.AddComponent<CameraTestScript>().multiplierVelocity = 12;

		GameObject queen = Unit(new GameObject("Queen"), selector, pool, 100, 0, 0);
		queen.AddComponent<QueenScript>().child = child.gameObject;
		queen.AddComponent<HealthBarScript>();

		GameObject managerObject = new GameObject("LevelManager");
		managerObject.AddComponent<PointsManager>().pointsPool = pool;
		LevelManager levelManager = managerObject.AddComponent<LevelManager>();
		levelManager.minPoints = 10;
		levelManager.timeToGameOver = 30;
		levelManager.scales = new float[] { 2, 3, 4 };
		for(int i = 0; i < 3; i++)
		{
			levelManager.borders[i] = Sprite(new GameObject("Border" + i));
			levelManager.borders[i].transform.localScale = new Vector3(8 + 2 * i, 8 + 2 * i, 1);
		}
		levelManager.winField = Sprite(new GameObject("WinField"));
		levelManager.winField.AddComponent<WinScale>().animationTime = 1;

		for(int level = 0; level < 3; level++)
		{
			EnemySpawner spawner = new GameObject("EnemySpawner" + level).AddComponent<EnemySpawner>();
			spawner.levelManager = levelManager;
			spawner.enemy = Enemy(level);
			spawner.spawnDistance = 4.5f;
			spawner.spawnInMinute = level == 0 ? 10 : 4;
			spawner.spawnMaxInMinute = 30;
			spawner.spawnCountIncrease = 2;
			spawner.spawnDisableTime = new float[] { 40, 75, 95 }[level];
			spawner.level = level + 1;
		}

		GameObject wave = new GameObject("Wave");
		wave.AddComponent<GUIText>();
		SupremeVerdict verdict = wave.AddComponent<SupremeVerdict>();
		verdict.supremeVerdictPeriod = 18;
		verdict.swiper = sweeper;
		verdict.levelManager = levelManager;
		wave.AddComponent<Wave>();
	}

	static void QueenTest()
	{
		GameObject pool = Pool();
		Selector selector = Selector();
		GameObject child = Unit(Friendly("Child"), selector, pool, 20, 0, 5);
		child.AddComponent<BlankChild>();
		child.AddComponent<Rigidbody2D>();
		Unit(new GameObject("Queen"), selector, pool, 100, 0, 0).AddComponent<QueenTestScript>().child = child;
	}

	static GameObject Pool()
	{
		GameObject pool = new GameObject("Points");
		pool.AddComponent<GUIText>();
		Points points = pool.AddComponent<Points>();
		points.maxPoints = 100;
		points.points = 60;
		return pool;
	}

	static Selector Selector()
	{
		Selector selector = Sprite(new GameObject("Selector")).AddComponent<Selector>();
		selector.tint = new Color(0.5f, 1, 0.5f, 1);
		return selector;
	}

	static GameObject Sprite(GameObject gameObject)
	{
		gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite { name = gameObject.name };
		return gameObject;
	}

	static GameObject Friendly(string name)
	{
		return new GameObject(name, true) { tag = "Friendly" };
	}

	static GameObject Unit(GameObject unit, Selector selector, GameObject pool, int health, int damage, int returnPoints)
	{
		Sprite(unit);
		Select select = unit.AddComponent<Select>();
		select.selector = selector;
		select.gui = unit.GetComponent<SpriteRenderer>().sprite;
		unit.AddComponent<PointsManager>().pointsPool = pool;
		Character character = unit.AddComponent<Character>();
		character.health = health;
		character.damage = damage;
		character.returnPoints = returnPoints;
		unit.AddComponent<CircleCollider2D>().radius = 0.4f;
		unit.AddComponent<FixedRotation>();
		return unit;
	}

	static GameObject Upgraded(GameObject unit)
	{
		unit.GetComponent<Character>().level = 1;
		return unit;
	}

	static GameObject Soldier(string name, Selector selector, GameObject pool, int health, int damage, GameObject upgrade)
	{
		GameObject unit = Unit(Friendly(name), selector, pool, health, damage, 5);
		unit.AddComponent<Damage>().killEnemy = true;
		STSoldier soldier = unit.AddComponent<STSoldier>();
		soldier.speed = 3;
		soldier.upgradeSoldierST = upgrade;
		soldier.upgradeSoldierSTCost = 20;
		soldier.spawnDistance = 2.25f;
		return unit;
	}

	static GameObject Swarm(string name, Selector selector, GameObject pool, int health, int damage, GameObject upgrade)
	{
		GameObject unit = Unit(Friendly(name), selector, pool, health, damage, 5);
		unit.AddComponent<Damage>().killEnemy = true;
		MTSoldier soldier = unit.AddComponent<MTSoldier>();
		soldier.rotationRadius = 2.5f;
		soldier.upgradeSoldierMT = upgrade;
		soldier.upgradeSoldierMTCost = 20;
		soldier.spawnDistance = 2.25f;
		return unit;
	}

	static GameObject Healer(string name, Selector selector, GameObject pool, int health, int heal, GameObject upgrade)
	{
		GameObject unit = Unit(Friendly(name), selector, pool, health, heal, 5);
		unit.AddComponent<Damage>().heal = true;
		unit.AddComponent<DistanceJoint2D>();
		unit.AddComponent<Rigidbody2D>();
		HealerChild healer = unit.AddComponent<HealerChild>();
		healer.rotationRadius = 1.5f;
		healer.rotationVelocity = 1;
		healer.upgradeHealer = upgrade;
		healer.upgradeHealerCost = 20;
		healer.spawnDistance = 2.25f;
		return unit;
	}

	static GameObject Enemy(int level)
	{
		GameObject enemy = Sprite(new GameObject("Enemy" + level, true));
		enemy.tag = "Enemy";
		enemy.AddComponent<Enemy>();
		EnemyMove move = enemy.AddComponent<EnemyMove>();
		move.speed = 10;
		move.chaseSpeed = 1.5f;
		move.changeRotation = 2;
		move.pointsWorth = 10;
		enemy.AddComponent<Damage>();
		Character character = enemy.AddComponent<Character>();
		character.enemy = true;
		character.level = level;
		character.health = 20;
		character.damage = 5;
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<CircleCollider2D>().radius = 0.4f;
		return enemy;
	}
}
