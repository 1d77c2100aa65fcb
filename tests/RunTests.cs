/*
 * Tests the run in level 1: which hero, icons and skill cooldowns load, test mode, enemy waves
 * with their types, sizes and speeds by level, bosses, and scoring. Run stores CurrentId, loads
 * the level, steps a frame and clears canGetHit, so enemies reaching the hero cannot end the run
 * during a test. Kill repeatedly finds an object by name, kills it with DieBySkill and renames it,
 * and returns how many it killed. Later levels are reached by calling NextLevel once per level
 * after the first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests : World {
	static Spawner Run(int id = 0) {
		PlayerPrefs.SetInt("CurrentId", id);
		Application.LoadLevel(1);
		Host.Frame();
		PlayerController.Instance.canGetHit = false;
		return Spawner.instance;
	}

	static int Kill(string name) {
		int n = 0;
		// Renaming each dead enemy lets the next Find return a different object rather than the
		// one just killed.
		for (GameObject e; (e = GameObject.Find(name)) != null; n++) {
			e.GetComponent<EnemyScript>().DieBySkill();
			e.name = "Dead";
		}
		return n;
	}

	[Fact]
	public void ARunStartsWithTheChosenHero() {
		Spawner spawner = Run(5);
		Assert.True(Host.Find("Hero5").activeSelf);
		Assert.False(Host.Find("Hero0").activeSelf);
		// Pairs of object name and expected sprite name, walked two at a time.
		string[] images = { "HeadIcon", "HeadIcon5", "SkillCenterButton", "BtnCenter5", "Skill1ButtonLeft", "Btn1Left5",
			"Skill1ButtonRight", "Btn1Right5", "Skill2ButtonLeft", "Btn2Left5", "Skill2ButtonRight", "Btn2Right5" };
		for (int i = 0; i < images.Length; i += 2) {
			Assert.Equal(images[i + 1], Find<Image>(images[i]).sprite.name);
		}
		Assert.Equal(18f, Find<SkillCenterButton>("SkillCenterButton").coolTimeMax);
		Assert.Equal(1f, Find<Skill1Button>("Skill1ButtonLeft").coolTimeMax);
		Assert.Equal(1f, Find<Skill1Button>("Skill1ButtonRight").coolTimeMax);
		Assert.Equal(8f, Find<Skill2Button>("Skill2ButtonLeft").coolTimeMax);
		Assert.Equal(8f, Find<Skill2Button>("Skill2ButtonRight").coolTimeMax);
		Assert.True(spawner.enabled && BossSpawner.instance.enabled && Find<CameraScript>("Camera").enabled);
		Assert.True(Find<GeneratorBackgroundScript>("Background").enabled);
		Assert.True(Find<Btn_ManaItem>("ManaButton").enabled && Find<Btn_HealthItem>("HealthButton").enabled);
	}

	[Fact]
	public void TestModeLeavesSpawnersAndHeroOffUntilE() {
		Application.LoadLevel(1);
		// Test mode is set before the first frame so the scene's start sees it.
		Find<UIController>("UIController").isTestMode = true;
		Host.Frame();
		Assert.False(Find<Spawner>("Spawner").enabled || Find<BossSpawner>("BossSpawner").enabled);
		Assert.False(Host.Find("Hero0").activeSelf);
		Assert.True(Find<CameraScript>("Camera").enabled);
		Host.PressKey(KeyCode.E);
		Host.Frame();
		Assert.True(Find<Spawner>("Spawner").enabled);
	}

	[Fact]
	public void WavesFollowTheDataFile() {
		Spawner spawner = Run();
		// After 3 s the first wave of five Enemy1 is out. Killing them and waiting 0.1 s moves to
		// level 2, whose first 4.5 s bring six Enemy2.
		Host.Run(3f);
		Assert.Equal(5, Kill("Enemy1(Clone)"));
		Host.Run(0.1f);
		Assert.Equal(2, spawner.GetCurrentLevel());
		Host.Run(4.5f);
		Assert.Equal(6, Kill("Enemy2(Clone)"));
	}

	// Types drawn at a level: from the data file with packed values split, else by the level's parity.
	[Theory]
	[InlineData(false, 17, "9")]
	[InlineData(false, 7, "34")]
	[InlineData(false, 10, "123")]
	[InlineData(true, 1, "24679")]
	[InlineData(false, 18, "13589")]
	public void TypesComeFromTheDataFileOrAtRandom(bool randomMode, int level, string types) {
		Spawner spawner = Run();
		DataScript.Instance.isRandomMode = randomMode;
		for (int i = 1; i < level; i++) {
			spawner.NextLevel();
		}
		// A fixed seed makes the 60 draws repeatable. The expected string lists every type from 1
		// to 9 that has at least one copy present.
		Random.InitState(7);
		for (int i = 0; i < 60; i++) {
			spawner.LevelSpawnEnemy();
		}
		Assert.Equal(types, string.Concat(Enumerable.Range(1, 9).Where(t => GameObject.Find("Enemy" + t + "(Clone)") != null)));
	}

	[Fact]
	public void PackedDrawsFollowTheirShares() {
		LevelSpawnDataControler level = new LevelSpawnDataControler(1, 5);
		// Each call draws at random, so 50 repeats make a wrong outcome likely to appear.
		for (int i = 0; i < 50; i++) {
			Assert.Equal(2, level.GetRandomTypeInTwo(1, 2, 5, 5));
			Assert.Equal(1, level.GetRandomTypeInTwo(1, 2, 5, 0));
			Assert.NotEqual(1, level.GetRandomTypeInThree(1, 2, 3, 5, 2, 3));
			Assert.Equal(3, level.GetRandomTypeInThree(1, 2, 3, 5, 0, 5));
			Assert.Equal(1, level.GetRandomTypeInThree(1, 2, 3, 5, 0, 0));
		}
	}

	[Fact]
	public void WavesPastSeventeenHaveRandomSizes() {
		Spawner spawner = Run();
		for (int i = 1; i < 18; i++) {
			spawner.NextLevel();
		}
		// After 17 calls the spawner is at level 18, and 6 s of spawning must give 7 or 8 enemies.
		Host.Run(6f);
		Assert.InRange(spawner.counter, 7, 8);
		for (int i = 0; i < 20; i++) {
			Assert.InRange(spawner.GetNumEnemyRandom(29), 7, 8);
			Assert.InRange(spawner.GetNumEnemyRandom(30), 10, 11);
		}
	}

	[Theory]
	[InlineData(10, 1f)]
	[InlineData(11, 1.2f)]
	[InlineData(15, 1.2f)]
	[InlineData(16, 1.35f)]
	[InlineData(25, 1.35f)]
	[InlineData(26, 1.5f)]
	[InlineData(35, 1.5f)]
	[InlineData(36, 1.65f)]
	public void EnemiesRunFasterByLevelBand(int level, float factor) {
		Spawner spawner = Run();
		for (int i = 1; i < level; i++) {
			spawner.NextLevel();
		}
		// Base speed 2 times the level's band factor: 1 up to level 10, 1.2 for 11 to 15, 1.35 for
		// 16 to 25, 1.5 for 26 to 35, 1.65 from 36 on. The comparison is to 4 decimals.
		spawner.GenEnemy(1);
		Assert.Equal(2f * factor, GameObject.Find("Enemy1(Clone)").GetComponent<EnemyScript>().moveSpeed, 4);
	}

	[Fact]
	public void NextWaveOnlyOnTheLastKillAndABossNeedsOneMore() {
		Spawner spawner = Run();
		Host.Run(3f);
		// A boss raises RedAlert and faces toward x 0: left if it spawned at a positive x, right
		// otherwise.
		BossSpawner.instance.GenEnemy(1);
		Assert.True(Host.Find("RedAlert").activeSelf);
		EnemyScript boss = GameObject.Find("Boss(Clone)").GetComponent<EnemyScript>();
		Assert.Equal(boss.transform.position.x > 0 ? "left" : "right", boss.currentDirection);
		// With the boss alive, killing the whole wave keeps level 1. Only the boss's death moves
		// to level 2.
		Assert.Equal(5, Kill("Enemy1(Clone)"));
		Host.Run(0.1f);
		Assert.Equal(1, spawner.GetCurrentLevel());
		Assert.Equal(1, Kill("Boss(Clone)"));
		Host.Run(0.1f);
		Assert.Equal(2, spawner.GetCurrentLevel());
	}

	[Fact]
	public void AnEnemyThatPassedTheHeroIsReplaced() {
		Spawner spawner = Run();
		Host.Run(0.6f);
		// Moving an enemy onto the left box point removes it and drops the counter to 0. The wave
		// still yields 5 kills, so a replacement was spawned.
		GameObject.Find("Enemy1(Clone)").transform.position = Host.Find("BoxPointLeft").transform.position;
		Host.Frame();
		Assert.Null(GameObject.Find("Enemy1(Clone)"));
		Assert.Equal(0, spawner.counter);
		Host.Run(2.6f);
		Assert.Equal(5, Kill("Enemy1(Clone)"));
		Host.Run(0.6f);
		Assert.Equal(2, spawner.GetCurrentLevel());
	}

	[Fact]
	public void AKillAddsOneToTheScore() {
		Run();
		// Two Enemy1 are out after 1.2 s, and each kill adds 1 to the score and its text.
		Host.Run(1.2f);
		Assert.Equal(2, Kill("Enemy1(Clone)"));
		Assert.Equal(2, DataScript.Instance.score);
		Assert.Equal("2", Find<Text>("ScoreTxt").text);
	}

	[Fact]
	public void OnlyADeathScoresAndOnlyOnce() {
		Spawner spawner = Run();
		BossSpawner.instance.GenEnemy(1);
		EnemyScript boss = GameObject.Find("Boss(Clone)").GetComponent<EnemyScript>();
		// Die(4) only stuns. Die then DieBySkill together score once, and a boss's death does not
		// count toward numberEnemyKilled.
		boss.Die(4);
		Assert.True(boss.isStun && !boss.isDie);
		Assert.Equal(0, DataScript.Instance.score);
		boss.Die();
		boss.DieBySkill();
		Assert.Equal(1, DataScript.Instance.score);
		Assert.Equal("1", Find<Text>("ScoreTxt").text);
		Assert.Equal(0, spawner.numberEnemyKilled);
	}
}
