/*
 * Tests hero skills and skill objects in level 1 with the spawner disabled, so only the enemies a
 * test places exist. Enemy instantiates a spawner or boss prefab at x on the ground line y -1.33
 * and sets its side from the sign of x. Make adds a component to a new object with a sprite named
 * Look and, if asked, a trigger box. Zetsu assembles a WhiteZetsu by hand with its attack clip
 * event, collider and timings. TapAt taps the screen, steps a frame and returns the hero's facing.
 * Tally records the x of each copy of a prefab as it wakes, so a test can count summons and their
 * sides.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SkillTests : World {
	public class Tally : MonoBehaviour {
		public List<float> xs;

		void Awake() {
			xs.Add(transform.position.x);
		}
	}

	static GameObject Hero() {
		Application.LoadLevel(1);
		Host.Frame();
		Spawner.instance.enabled = false;
		return Host.Find("Hero0");
	}

	static EnemyScript Enemy(float x, GameObject prefab = null) {
		GameObject e = (GameObject)Object.Instantiate(prefab ?? Spawner.instance.enemies[0], new Vector3(x, -1.33f, 0), Quaternion.identity);
		// A positive x is sent as "right" and any other x as "left".
		e.SendMessage("SetSide", x > 0 ? "right" : "left");
		return e.GetComponent<EnemyScript>();
	}

	static T Make<T>(float x, bool trigger = false) where T : Component, new() {
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = new Vector3(x, -1.33f, 0);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite("Look");
		if (trigger) {
			go.AddComponent<BoxCollider2D>().isTrigger = true;
		}
		return go.AddComponent<T>();
	}

	static WhiteZetsu Zetsu(float x, int health) {
		GameObject go = new GameObject("Zetsu");
		go.transform.position = new Vector3(x, -1.33f, 0);
		// The Attack clip calls CastAttack halfway, at 0.5.
		go.AddComponent<Animator>().AddEvent("Attack", 0.5f, "CastAttack");
		go.AddComponent<DetectorCollision>();
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1.2f);
		go.AddComponent<Rigidbody2D>();
		WhiteZetsu z = go.AddComponent<WhiteZetsu>();
		z.moveSpeed = 2;
		z.attackLength = 1;
		z.attackTime = 1;
		z.attackNames = new[] { "Attack" };
		z.health = health;
		z.timeAlive = 3;
		z.MAX_STUN_COOLDOWN = 0.3f;
		z.rayOrigion = go.transform;
		z.skillLength = 3;
		z.SetSide("left");
		go.SendMessage("Appear");
		return z;
	}

	static string TapAt(float x, float y) {
		Host.Tap(x, y);
		Host.Frame();
		return PlayerController.Instance.currentDirection;
	}

	[Fact]
	public void SkillButtonsShareCooldownsUntilRefreshed() {
		Animator animator = Hero().GetComponent<Animator>();
		PlayerController hero = PlayerController.Instance;
		// Left casts Skill1. While that skill runs, the right button does not turn the hero.
		Send("Skill1ButtonLeft", "Click");
		Assert.Equal("Skill1", animator.state);
		Assert.True(hero.isUsingSkill);
		Send("Skill1ButtonRight", "Click");
		Assert.Equal("left", hero.currentDirection);
		Host.Run(1.6f);
		Assert.False(hero.isUsingSkill);
		// After 1.6 s the skill is over and right turns the hero. The cooldown this starts would
		// block the left button if UIController did not refresh it.
		Send("Skill1ButtonRight", "Click");
		Assert.Equal("right", hero.currentDirection);
		Send("UIController", "Refresh");
		Send("Skill1ButtonLeft", "Click");
		Assert.Equal("left", hero.currentDirection);
		Send("SkillCenterButton", "Click");
		Assert.Equal("SkillCenter", animator.state);
		Host.Run(1.3f);
		Assert.Equal("Idle", animator.state);
		Assert.False(hero.isUsingSkill);
		// The second center click does nothing because of the 18 s cooldown, until that button's
		// own Refresh clears it.
		Send("SkillCenterButton", "Click");
		Assert.Equal("Idle", animator.state);
		Send("SkillCenterButton", "Refresh");
		Send("SkillCenterButton", "Click");
		Assert.Equal("SkillCenter", animator.state);
	}

	[Fact]
	public void LongAttackKillsOnItsRayBetweenItsClipEvents() {
		Hero();
		EnemyScript ahead = Enemy(2f), behind = Enemy(-2f);
		Host.Frame();
		Assert.False(ahead.isDie);
		// By 0.2 s the ray has killed the enemy ahead but not the one behind. By 0.7 s its window
		// has closed, so an enemy placed then survives.
		Send("Skill2ButtonRight", "Click");
		Host.Run(0.2f);
		Assert.True(ahead.isDie);
		Assert.False(behind.isDie);
		Host.Run(0.5f);
		EnemyScript late = Enemy(2f);
		Host.Frame();
		Assert.False(late.isDie);
	}

	[Fact]
	public void ARayKillsOnlyWhenItHoldsTwoHits() {
		Hero();
		// A ray from x 3 of length 3 reaches 4.5 and 5.5. One enemy on it is spared, and two are
		// both killed.
		SkillObjectDontDestroy beam = Make<SkillObjectDontDestroy>(3f);
		beam.rayOrigional = beam.transform;
		beam.rayLength = 3;
		beam.isAttacking = true;
		EnemyScript first = Enemy(4.5f);
		Host.Frame();
		Assert.False(first.isDie);
		EnemyScript second = Enemy(5.5f);
		Host.Frame();
		Assert.True(first.isDie && second.isDie);
		SasoriCenter sasori = Make<SasoriCenter>(-3f, true);
		ZetsuSumonCenter zetsu = Make<ZetsuSumonCenter>(3f, true);
		// Turned 180 degrees, each ray of length 2 points back toward the other side: from -3 it
		// reaches -4.5, and from 3 it reaches 1.5.
		sasori.transform.rotation = zetsu.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		sasori.rayOrigional = sasori.transform;
		zetsu.rayOrigional = zetsu.transform;
		sasori.rayLength = zetsu.rayLength = 2;
		sasori.isAttackingTeleport = zetsu.isAttackingTeleport = true;
		EnemyScript behindSasori = Enemy(-4.5f), behindZetsu = Enemy(1.5f);
		Host.Frame();
		Assert.True(behindSasori.isDie && behindZetsu.isDie);
	}

	[Fact]
	public void TriggerObjectsKillOnContact() {
		Hero();
		// With canCastByBox false, contact does not kill. The medium object only stuns the boss
		// prefab.
		Make<SkillObjectDontDestroy>(3f, true).canCastByBox = false;
		Make<SkillObjectDontDestroy>(-3f, true);
		Make<MediumSkillObject>(5f, true);
		EnemyScript off = Enemy(3f), on = Enemy(-3f), boss = Enemy(5f, BossSpawner.instance.enemies[0]);
		Host.Frame();
		Assert.False(off.isDie);
		Assert.True(on.isDie);
		Assert.True(boss.isStun && !boss.isDie);
	}

	[Fact]
	public void SummonsSpawnForTheirLengthSideBySide() {
		Hero();
		HidanCenterCombo hidan = Make<HidanCenterCombo>(0f);
		GameObject stick = Host.Prefab("Stick");
		List<float> xs = stick.AddComponent<Tally>().xs = new List<float>();
		hidan.skillObject = stick;
		hidan.pointRight = hidan.pointLeft = hidan.transform;
		// Summoning for 1 s with a delay of 0.25 s gives four sticks, alternating right then left,
		// placed 1 to 2 units from the points.
		hidan.sumonLengthTime = 1f;
		hidan.sumonDelayTime = 0.25f;
		hidan.pointXMin = 1;
		hidan.pointXMax = 2;
		Send("HidanCenterCombo", "SumonThread");
		Host.Run(2f);
		Assert.Equal(4, xs.Count);
		Assert.True(xs[0] > 0 && xs[1] < 0 && xs[2] > 0 && xs[3] < 0);
	}

	[Fact]
	public void HitsAreIgnoredDuringAnInvulnerableWindow() {
		GameObject hero = Hero();
		ObitoTransform obito = hero.AddComponent<ObitoTransform>();
		obito.playerController = PlayerController.Instance;
		// Transform makes the hero ignore hits. DumbReturnIdleAfterSkillCenter ends that window,
		// so the next hit kills.
		Send("Hero0", "Transform");
		Send("Hero0", "GetHit");
		Assert.False(PlayerController.Instance.isDie);
		Send("Hero0", "DumbReturnIdleAfterSkillCenter");
		Send("Hero0", "GetHit");
		Assert.True(PlayerController.Instance.isDie);
	}

	[Fact]
	public void SlowedTimeLetsTapsAboveTheBottomFifthTurnTheHero() {
		GameObject hero = Hero();
		hero.GetComponent<SpriteRenderer>().enabled = false;
		PicolloSkillCenter skill = hero.AddComponent<PicolloSkillCenter>();
		skill.skillCenterTime = 1f;
		skill.delayBeforeCanGetHit = 0.5f;
		PlayerController player = PlayerController.Instance;
		skill.UseSkill();
		// The skill slows time to 0.2 and blocks hits. Taps at the left, low at y 300, and at the
		// middle x 540 all leave the hero facing left.
		Assert.Equal(0.2f, Time.timeScale);
		Assert.False(player.canGetHit);
		Assert.True(hero.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal("left", TapAt(100, 1000));
		Assert.Equal("left", TapAt(900, 300));
		Assert.Equal("left", TapAt(540, 1000));
		// After 1.1 s time is back to 1, but hits stay blocked until the 0.5 s delay has passed.
		Host.Run(1.1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(player.canGetHit);
		Host.Run(0.6f);
		Assert.True(player.canGetHit);
		Send("GameController", "Pause");
		// A tap while paused is ignored, and after resuming the same tap turns the hero right.
		// Once SetNonUsingSkill has run, a tap at the left no longer turns the hero.
		Assert.Equal("left", TapAt(900, 1000));
		Send("GameController", "Resume");
		Assert.Equal("right", TapAt(900, 1000));
		skill.SetNonUsingSkill();
		Assert.Equal("right", TapAt(100, 1000));
		Find<SkillCenterButton>("SkillCenterButton").coolTime = 5;
		// Returning to idle clears the center button's cooldown, here from 5 to 0.
		skill.AutoReturnIdleAfterSkillCenter();
		Assert.Equal(0f, Find<SkillCenterButton>("SkillCenterButton").coolTime);
		ControlTimeScale control = Make<ControlTimeScale>(0);
		control.StopTime();
		Assert.Equal(0f, Time.timeScale);
		control.ResumeTime();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void WhiteZetsuRunsAtAnEnemyStrikesItAndExplodesWhenItsTimeIsOut() {
		Hero();
		// The Zetsu at 1.5 runs to the still enemy at 5 and kills it within 2 s. At 3 s, its
		// timeAlive, it dies.
		WhiteZetsu zetsu = Zetsu(1.5f, 1);
		EnemyScript enemy = Enemy(5f);
		enemy.moveSpeed = 0;
		Host.Run(2f);
		Assert.True(enemy.isDie);
		Assert.True(zetsu.transform.position.x > 3.5f);
		Assert.False(zetsu.isDie);
		Host.Run(1.1f);
		Assert.True(zetsu.isDie);
	}

	[Fact]
	public void WhiteZetsuExplodesOnTAndItsBlastKillsOnItsRay() {
		Hero();
		WhiteZetsu blast = Zetsu(2f, 1), tough = Zetsu(-2f, 11), leftBlast = Zetsu(-5f, 1);
		blast.isAttackWhenDie = leftBlast.isAttackWhenDie = true;
		leftBlast.SetSide("right");
		EnemyScript enemy = Enemy(4.5f), leftEnemy = Enemy(-7.5f);
		// T blows up every Zetsu. One with health 1 dies, and one with 11 is only stunned. The
		// blast from 2 kills the enemy at 4.5, and the one from -5, set with "right", kills the
		// enemy at -7.5.
		Host.PressKey(KeyCode.T);
		Host.Frame();
		Assert.True(blast.isDie);
		Assert.True(tough.isStun && !tough.isDie);
		Assert.True(enemy.isDie && leftEnemy.isDie);
	}

	[Fact]
	public void CameraFollowsTheHero() {
		Hero().transform.position = new Vector3(3f, 5f, 0);
		Host.Frame();
		// The camera takes the hero's x but keeps y at 0 and z at -10.
		Assert.Equal(new Vector3(3f, 0, -10f), Host.Find("Camera").transform.position);
	}

	[Fact]
	public void EffectsHideShowAndResetTheirLook() {
		Hero();
		HideShowObject flash = Make<HideShowObject>(0);
		SkillObjectDontDestroy wave = Make<SkillObjectDontDestroy>(0);
		MissAnimationScript miss = Make<MissAnimationScript>(0);
		wave.origionalScalex = wave.origionalScaley = miss.scaleX = miss.scaleY = 1;
		miss.scoreTxt = new GameObject("ScoreText");
		miss.scoreTxt.SetActive(false);
		Host.Frame();
		// The sprite and scale are changed after the first frame, so hiding must restore the Look
		// sprite and scale 1. The miss effect also shows its score text again.
		flash.GetComponent<SpriteRenderer>().sprite = wave.GetComponent<SpriteRenderer>().sprite = new Sprite("Frame");
		wave.transform.localScale = miss.transform.localScale = new Vector3(3, 3, 1);
		flash.Hide();
		wave.Hide();
		miss.Disable();
		Assert.False(flash.gameObject.activeSelf || wave.gameObject.activeSelf || miss.gameObject.activeSelf);
		Assert.Equal("Look", flash.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("Look", wave.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1f, wave.transform.localScale.x);
		Assert.Equal(1f, miss.transform.localScale.x);
		Assert.True(miss.scoreTxt.activeSelf);
		flash.Show();
		Assert.True(flash.gameObject.activeSelf);
		// The random effect appears at the given object's position and hides itself on Hide.
		SpecialEffectsHelper.Instance.GenRandomEffect(flash.gameObject);
		GameObject hit = GameObject.Find("HitEffect(Clone)");
		Assert.Equal(flash.transform.position, hit.transform.position);
		hit.SendMessage("Hide");
		Assert.False(hit.activeSelf);
	}
}
