using System.Linq;
using UnityEngine;
using Xunit;

// One class: the scene is the stand-in's static state, so the tests run one after another.
public class JobTests
{
	static GameObject Find(string name) { return Host.scene.Find(g => g.name == name); }
	static string PointsText { get { return Find("Points").GetComponent<GUIText>().text; } }
	static QueenScript Queen { get { return Find("Queen").GetComponent<QueenScript>(); } }
	static LevelManager Levels { get { return Find("LevelManager").GetComponent<LevelManager>(); } }

	static void Press(string key)
	{
		Input.PressKey(key);
		Host.Frame();
	}

	static void Click(Vector3 world)
	{
		Input.Click(Camera.main.WorldToScreenPoint(world));
		Host.Frame();
	}

	static GameObject Spawn(GameObject prefab, Vector3 position)
	{
		return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
	}

	static GameObject Enemy(int level, Vector3 position)
	{
		return Spawn(Find("EnemySpawner" + level).GetComponent<EnemySpawner>().enemy, position);
	}

	// In Game, the queen mutates twice and splits; her child is selected. Points are then 40.
	static GameObject Child()
	{
		Scenes.Load("Game");
		Press("1");
		Press("1");
		Press("2");
		GameObject child = Host.scene.Last();
		child.GetComponent<Select>().makeSelection();
		return child;
	}

	// The child turned into a unit by its key (1 soldier, 2 swarm, 3 healer), selected.
	static GameObject Unit(string key)
	{
		Child();
		Press(key);
		GameObject unit = Host.scene.Last();
		unit.GetComponent<Select>().makeSelection();
		return unit;
	}

	[Fact]
	public void MenuButtonLoadsTheGameOnlyWhenHit()
	{
		Scenes.Load("Menu");
		Click(new Vector3(0, 2, 0));
		Assert.Equal("Menu", Application.loadedLevelName);
		Click(new Vector3(1, 0.3f, 0));
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void QueenMutationSpendsGrowsAndStopsAtTheCapOrShortPoints()
	{
		Scenes.Load("Game");
		Assert.Equal("Points: 60/100", PointsText);
		Press("1");
		Assert.Equal("Points: 50/100", PointsText);
		Assert.Equal(1, Queen.mutationPoints);
		Scenes.Wait(1);
		Assert.Equal(0.5f + 0.5f / 6, Queen.transform.localScale.x, 3);

		Queen.mutationPoints = Queen.maxMutationPoints;
		Press("1");
		Assert.Equal(Queen.maxMutationPoints, Queen.mutationPoints);
		Queen.mutationPoints = 1;
		Queen.mutationCost = 51;
		Press("1");
		Assert.Equal(1, Queen.mutationPoints);
		Assert.Equal("Points: 50/100", PointsText);
	}

	[Fact]
	public void QueenSplitMakesWiredChildrenOnARingAndKeepsTheRemainder()
	{
		Scenes.Load("Game");
		Queen.mutationPoints = 5;
		Press("2");
		GameObject[] children = GameObject.FindGameObjectsWithTag("Friendly");
		Assert.Equal(2, children.Length);
		Assert.Equal(1, Queen.mutationPoints);
		foreach(GameObject child in children)
		{
			Assert.Equal(1.2f, child.transform.position.magnitude, 3);
			Assert.Same(Queen.gameObject, child.GetComponent<BlankChild>().queen);
			Assert.Same(Find("Selector").GetComponent<Selector>(), child.GetComponent<Select>().selector);
			Assert.Same(Find("Points"), child.GetComponent<PointsManager>().pointsPool);
		}
	}

	[Fact]
	public void ClickSelectsTintsAndGivesTheLastOneBackItsColour()
	{
		Scenes.Load("Game");
		Selector selector = Find("Selector").GetComponent<Selector>();
		Press("1");
		Press("1");
		Press("2");
		GameObject child = Host.scene.Last();
		Assert.Equal(selector.tint, Queen.GetComponent<SpriteRenderer>().color);
		Click(child.transform.position);
		Assert.Same(child, selector.selected);
		Assert.Equal(selector.tint, child.GetComponent<SpriteRenderer>().color);
		Assert.Equal(new Color(1, 1, 1, 1), Queen.GetComponent<SpriteRenderer>().color);
		Assert.Same(child.GetComponent<Select>().gui, selector.GetComponent<SpriteRenderer>().sprite);
	}

	[Theory]
	[InlineData("1", "Soldier", "Points: 30/100")]
	[InlineData("2", "Swarm", "Points: 25/100")]
	[InlineData("3", "Healer", "Points: 25/100")]
	public void ChildKeysReplaceItWithAPaidUnit(string key, string unit, string points)
	{
		GameObject child = Child();
		Press(key);
		Assert.True(child == null);
		Assert.Equal(unit, Host.scene.Last().name);
		Assert.Equal(points, PointsText);
		Assert.Equal(2.25f, Host.scene.Last().transform.position.magnitude, 3);
	}

	[Fact]
	public void ChildStaysWhenPointsAreShort()
	{
		GameObject child = Child();
		child.GetComponent<BlankChild>().soldierSingleCost = 41;
		Press("1");
		Assert.True(child != null);
		Assert.Equal("Points: 40/100", PointsText);
	}

	[Fact]
	public void SellingAChildPaysItsReturnCappedAtMaxPoints()
	{
		GameObject child = Child();
		Find("Points").GetComponent<Points>().SetPoints(98);
		Press("4");
		Assert.True(child == null);
		Assert.Equal("Points: 100/100", PointsText);
	}

	[Theory]
	[InlineData("1")]
	[InlineData("2")]
	[InlineData("3")]
	public void SellingAUnitPaysItsReturn(string key)
	{
		GameObject unit = Unit(key);
		int before = Find("Points").GetComponent<Points>().points;
		Press("2");
		Assert.True(unit == null);
		Assert.Equal(before + 5, Find("Points").GetComponent<Points>().points);
	}

	[Theory]
	[InlineData("1", "Soldier+")]
	[InlineData("2", "Swarm+")]
	[InlineData("3", "Healer+")]
	public void UpgradingPaysAndReplacesTheUnit(string key, string upgrade)
	{
		GameObject unit = Unit(key);
		int before = Find("Points").GetComponent<Points>().points;
		Press("1");
		Assert.True(unit == null);
		Assert.Equal(upgrade, Host.scene.Last().name);
		Assert.Equal(before - 20, Find("Points").GetComponent<Points>().points);
	}

	[Fact]
	public void ChildrenArePulledToTheQueenAndFaceAwayFromTheCentre()
	{
		GameObject child = Child();
		Scenes.Wait(0.5f);
		Vector3 p = child.transform.position;
		Assert.True(p.magnitude < 1.1f);
		Assert.Equal(Mathf.Atan2(p.y, p.x) * 180 / Mathf.PI - 90, child.transform.rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void SoldierChasesTheNearestEnemyOfItsLevel()
	{
		GameObject soldier = Unit("1");
		Vector3 start = soldier.transform.position;
		GameObject far = Enemy(0, start * 3);
		Enemy(1, start * -0.2f);
		Scenes.Wait(0.2f);
		Assert.True(Vector3.Distance(soldier.transform.position, far.transform.position) < Vector3.Distance(start, far.transform.position) - 0.5f);
	}

	[Fact]
	public void SwarmGlidesToItsLoopedOrbitAndFollowsIt()
	{
		GameObject swarm = Unit("2");
		Scenes.Wait(3);
		Vector3 before = swarm.transform.position;
		Scenes.Wait(0.5f);
		Assert.InRange(swarm.transform.position.magnitude, 2.5f - 1 / 3f - 0.01f, 2.5f + 1 / 3f + 0.01f);
		Assert.True(Vector3.Distance(before, swarm.transform.position) > 0.1f);
	}

	[Fact]
	public void HealerCirclesAtItsRadius()
	{
		GameObject healer = Unit("3");
		Vector3 before = healer.transform.position;
		Scenes.Wait(0.5f);
		Assert.Equal(1.5f, healer.transform.position.magnitude, 3);
		Assert.True(Vector3.Distance(before, healer.transform.position) > 0.3f);
	}

	[Fact]
	public void EnemiesWander()
	{
		Scenes.Load("Game");
		GameObject enemy = Enemy(0, new Vector3(4, 0, 0));
		Scenes.Wait(0.5f);
		Assert.True(Vector3.Distance(enemy.transform.position, new Vector3(4, 0, 0)) > 0.05f);
	}

	[Fact]
	public void SoldierAndEnemyOfItsLevelHurtEachOtherAndAKillPaysItsWorth()
	{
		GameObject soldier = Unit("1");
		GameObject enemy = Enemy(0, soldier.transform.position);
		Host.Frame();
		Assert.Equal(0, enemy.GetComponent<Character>().health);
		Assert.Equal(55, soldier.GetComponent<Character>().health);
		Scenes.Wait(1);
		Assert.True(enemy == null);
		Assert.Equal("Points: 40/100", PointsText);
		Assert.Equal(50, soldier.GetComponent<Character>().health);
	}

	[Fact]
	public void HealersHealUpToTotalHealth()
	{
		GameObject healer = Unit("3");
		GameObject other = Spawn(healer, healer.transform.position);
		Host.Frame();
		other.GetComponent<Character>().health = 27;
		Scenes.Wait(0.9f);
		Assert.Equal(30, other.GetComponent<Character>().health);
	}

	[Fact]
	public void SpawnerSpawnsOnARingAtARisingRateThenStartsTheNextLevel()
	{
		Scenes.Load("Game");
		EnemySpawner rising = Find("EnemySpawner0").GetComponent<EnemySpawner>();
		EnemySpawner capped = Find("EnemySpawner1").GetComponent<EnemySpawner>();
		rising.spawnInMinute = capped.spawnInMinute = 120;
		rising.spawnMaxInMinute = 200;
		capped.spawnMaxInMinute = 121;
		rising.spawnDisableTime = 0.6f;
		Scenes.Wait(0.6f);
		Assert.Equal(122, rising.spawnInMinute);
		Assert.Equal(120, capped.spawnInMinute);
		Assert.InRange(Find("Enemy0").transform.position.magnitude, 4.4f, 4.6f);
		Scenes.Wait(0.1f);
		Assert.Equal(1, Levels.level);
		Assert.False(rising.enabled);
	}

	[Fact]
	public void EachLevelShowsItsBorderAndScalesTheWinFieldAndLevelThreeWins()
	{
		Scenes.Load("Game");
		Levels.UpdateLevel(1);
		Scenes.Wait(1);
		Assert.Equal(new[] { false, true, false }, Levels.borders.Select(b => b.GetComponent<SpriteRenderer>().enabled));
		Assert.Equal(3, Find("WinField").transform.localScale.x, 3);
		Levels.UpdateLevel(3);
		Host.Frame();
		Assert.Equal("Win", Application.loadedLevelName);
	}

	[Fact]
	public void OverComesFromEnemiesLeftTooLongOrFromNoUnitsAndTooFewPoints()
	{
		Scenes.Load("Game");
		Levels.timeToGameOver = 0.5f;
		Enemy(0, new Vector3(4, 0, 0));
		Levels.UpdateLevel(0);
		Scenes.Wait(0.4f);
		Assert.Equal("Game", Application.loadedLevelName);
		Scenes.Wait(0.2f);
		Assert.Equal("Over", Application.loadedLevelName);

		Child();
		Find("Points").GetComponent<Points>().SetPoints(4);
		Host.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
		Press("4");
		Host.Frame();
		Assert.Equal("Over", Application.loadedLevelName);
	}

	[Fact]
	public void SupremeVerdictSweepsOnlyLaterLevelsAndPurgesTheSweeper()
	{
		Scenes.Load("Game");
		Find("Wave").GetComponent<SupremeVerdict>().swiper.GetComponent<CameraTestScript>().multiplierVelocity = 2;
		Scenes.Wait(16.5f);
		Assert.Equal("Wave in: 1s", Find("Wave").GetComponent<GUIText>().text);
		GameObject later = Enemy(1, new Vector3(-6, 3, 0));
		GameObject current = Enemy(0, new Vector3(-6, -3, 0));
		later.GetComponent<EnemyMove>().speed = current.GetComponent<EnemyMove>().speed = 0;
		Scenes.Wait(3);
		Assert.True(later == null);
		Assert.True(current != null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Swiper"));
		// The sweep view moves moveX (0.8) * multiplierVelocity pixels per 1/60 s at any frame rate.
		Camera sweep = GameObject.FindGameObjectsWithTag("Swiper")[0].GetComponent<Camera>();
		float x = sweep.pixelRect.x;
		Host.Frame();
		Assert.Equal(0.8f * 2 * 60 * Time.deltaTime, sweep.pixelRect.x - x, 3);
		Scenes.Wait(0.6f);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Swiper"));
		Assert.Equal("Wave in: 15s", Find("Wave").GetComponent<GUIText>().text);
	}

	[Fact]
	public void HealthBarShowsHealthOverTotalHealth()
	{
		Scenes.Load("Game");
		Queen.GetComponent<Character>().health = 25;
		Host.Frame();
		Assert.Equal(0.25f, Queen.GetComponent<HealthBarScript>().barDisplay);
	}

	[Fact]
	public void QueenTestClickSpawnsAChildPulledToTheQueen()
	{
		Scenes.Load("QueenTest");
		Click(new Vector3(5, 4, 0));
		GameObject child = Host.scene.Last();
		Assert.Same(Find("Queen"), child.GetComponent<BlankChild>().queen);
		float distance = child.transform.position.magnitude;
		Scenes.Wait(0.5f);
		Assert.True(child.transform.position.magnitude < distance);
	}
}
