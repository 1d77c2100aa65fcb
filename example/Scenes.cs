/*
 * Builds every object of the picker and the run in code and fills their public fields, doing the
 * wiring a scene file would hold. Register hands Picker and Run to Host, and the order of those
 * two calls gives them scene numbers 0 and 1. Both builders begin with Managers, then create their
 * objects and link them by reference. The run makes all heroes, two spawners sharing spawn points,
 * boxes, effects, and a UIController that holds the heroes and per-hero sprite arrays. The two Off
 * overloads start objects inactive or behaviours disabled, so other code must switch them on.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The two scenes as the engine would load them: scene 0 the hero picker, scene 1 a run. Art and
// sound are blank placeholders.
public static class Scenes {
	/// <summary>
	/// Hero count: it sizes the hero array and every sprite array, and matches the 22 entries in
	/// each cooldown table, so ids run 0 to 21.
	/// </summary>
	const int Heroes = 22;
	/// <summary>
	/// Shared y of heroes, spawn points and boxes, so all stand on one line.
	/// </summary>
	const float Ground = -1.33f;

	public static void Register() {
		Host.AddScene(Picker);
		Host.AddScene(Run);
	}

	// Kept across loads: a copy built by a later scene removes itself.
	static void Managers() {
		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		// Fills every public AudioClip field found by reflection with a half-second clip named
		// after the field, so a new clip field on SoundManager is covered without a change here.
		foreach (FieldInfo field in typeof(SoundManager).GetFields()) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue(soundManager, new AudioClip(field.Name, 0.5f));
			}
		}
		new GameObject("DataScript").AddComponent<DataScript>();
		new GameObject("AdmobManager").AddComponent<AdmobManager>();
	}

	static void Picker() {
		Managers();
		TutorialStateMachine tutorial = new GameObject("TutorialStateMachine").AddComponent<TutorialStateMachine>();
		tutorial.hint = Off(new GameObject("Hint"));

		CharacterSystem picker = new GameObject("CharacterSystem").AddComponent<CharacterSystem>();
		// maxId is the highest id, 21, while numChar is the count, 22.
		picker.maxId = Heroes - 1;
		picker.numChar = Heroes;
		picker.sprites = Sprites("Hero");
		picker.characterImage = new GameObject("CharacterImage").AddComponent<Image>();
		picker.unlockBtnText = new GameObject("UnlockBtnText").AddComponent<Text>();
		picker.unlockButton = new GameObject("UnlockButton").AddComponent<Button>();
		picker.tryButton = Off(new GameObject("TryButton"));
		picker.tryPanel = Off(new GameObject("TryPanel"));
	}

	static void Run() {
		Managers();

		GameObject game = new GameObject("GameController");
		GameController controller = game.AddComponent<GameController>();
		game.AddComponent<MyUtils>();
		controller.delayGameOver = 1f;
		// The panel starts inactive with its GameOverPanel component already on it.
		controller.gameOverPanel = Off(new GameObject("GameOverPanel"));
		controller.gameOverPanel.AddComponent<GameOverPanel>();
		controller.pausePanel = Off(new GameObject("PausePanel"));
		controller.UICoin = new GameObject("UICoin");
		controller.UICoin.AddComponent<Text>();
		controller.UICoin.AddComponent<UI_Coin>();
		controller.rewardVideoBtn = Off(new GameObject("RewardVideoBtn"));
		controller.rewardVideoPanel = Off(new GameObject("RewardVideoPanel"));

		// The array index equals the hero id, since each hero is built and named from the loop
		// index; UIController gets this array, and every hero starts inactive.
		GameObject[] heroes = new GameObject[Heroes];
		for (int id = 0; id < Heroes; id++) {
			heroes[id] = Hero(id);
		}

		// Spawn points at x 6 and -6; both spawners share these two transforms.
		Transform right = Point("SpawnPointRight", 6f);
		Transform left = Point("SpawnPointLeft", -6f);
		Spawner spawner = new GameObject("Spawner").AddComponent<Spawner>();
		// Both spawners start disabled; UIController holds references to them.
		spawner.enabled = false;
		spawner.spawnPoints = new Transform[] { right, left };
		spawner.deltaXSpawn = 6f;
		spawner.enemies = new GameObject[9];
		// Types 1 to 9 land at indices 0 to 8; each regular enemy has 1 health, so a one-point Die
		// kills it.
		for (int type = 1; type <= 9; type++) {
			spawner.enemies[type - 1] = Enemy("Enemy" + type, 1, 2);
		}
		BossSpawner bossSpawner = new GameObject("BossSpawner").AddComponent<BossSpawner>();
		bossSpawner.enabled = false;
		bossSpawner.spawnPoints = new Transform[] { right, left };
		bossSpawner.deltaXSpawn = 6f;
		// The boss has 5 health and pays 10 coins: each of the first four one-point hits stuns it,
		// and the fifth kills it.
		bossSpawner.enemies = new GameObject[] { Enemy("Boss", 5, 10) };
		bossSpawner.redAlert = Off(new GameObject("RedAlert"));
		// The boxes at -9 and 9 lie three units outside the spawn points at -6 and 6.
		Box("BoxPointLeft", -9f);
		Box("BoxPointRight", 9f);

		new GameObject("ScorePanel").AddComponent<ScorePanel>().scoreTxt = new GameObject("ScoreTxt").AddComponent<Text>();
		SpecialEffectsHelper effects = new GameObject("SpecialEffectsHelper").AddComponent<SpecialEffectsHelper>();
		// One prefab per array, so each random pick in SpecialEffectsHelper takes index 0.
		effects.effects = new GameObject[] { Effect("HitEffect") };
		effects.skillEffects = new GameObject[] { Effect("SkillEffect") };
		effects.swordEffects = new GameObject[] { Effect("SwordEffect") };
		new GameObject("Detector").AddComponent<DetectorCollision>();
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);

		GameObject ui = new GameObject("UIController");
		UIController uiController = ui.AddComponent<UIController>();
		uiController.characters = heroes;
		uiController.spawner = spawner;
		uiController.bossSPawner = bossSpawner;
		// The generic Off disables only the component; its object stays active.
		uiController.cameraScript = Off(camera.AddComponent<CameraScript>());
		uiController.generatorBackgroundScript = Off(new GameObject("Background").AddComponent<GeneratorBackgroundScript>());
		uiController.btnMana = Off(new GameObject("ManaButton").AddComponent<Btn_ManaItem>());
		uiController.btnHealth = Off(new GameObject("HealthButton").AddComponent<Btn_HealthItem>());
		uiController.characterHeadIcon = new GameObject("HeadIcon").AddComponent<Image>();
		uiController.spriteHeadIconForCharacter = Sprites("HeadIcon");
		uiController.spriteBtnCenterForCharacter = Sprites("BtnCenter");
		uiController.spriteBtn1LeftForCharacter = Sprites("Btn1Left");
		uiController.spriteBtn1RightForCharacter = Sprites("Btn1Right");
		uiController.spriteBtn2LeftForCharacter = Sprites("Btn2Left");
		uiController.spriteBtn2RightForCharacter = Sprites("Btn2Right");

		GameObject center = new GameObject("SkillCenterButton");
		uiController.skillCenterButtonScript = center.AddComponent<SkillCenterButton>();
		uiController.spriteBtnCenter = new Image[] { center.AddComponent<Image>() };
		// Skill 1 and skill 2 each get a left and a right button; side decides which way Click
		// turns the hero.
		Skill1Button skill1Left = SkillButton<Skill1Button>("Skill1ButtonLeft", "left");
		Skill1Button skill1Right = SkillButton<Skill1Button>("Skill1ButtonRight", "right");
		Skill2Button skill2Left = SkillButton<Skill2Button>("Skill2ButtonLeft", "left");
		Skill2Button skill2Right = SkillButton<Skill2Button>("Skill2ButtonRight", "right");
		// Pairing makes a click on either button of a skill start the cooldowns of both.
		Pair(skill1Left, skill1Right);
		Pair(skill2Left, skill2Right);
		uiController.skill1ButtonScript = new Skill1Button[] { skill1Left, skill1Right };
		uiController.skill2ButtonScript = new Skill2Button[] { skill2Left, skill2Right };
		uiController.spriteBtn1Left = new Image[] { skill1Left.GetComponent<Image>() };
		uiController.spriteBtn1Right = new Image[] { skill1Right.GetComponent<Image>() };
		uiController.spriteBtn2Left = new Image[] { skill2Left.GetComponent<Image>() };
		uiController.spriteBtn2Right = new Image[] { skill2Right.GetComponent<Image>() };
		// Only the skill-1 pair goes to Skill1ButtonsControl, so its Refresh clears skill-1
		// cooldowns alone.
		ui.AddComponent<Skill1ButtonsControl>().skill1Buttons = new Skill1Button[] { skill1Left, skill1Right };
	}

	// A hero, off until UIController turns the chosen one on. Each skill state ends by returning
	// to idle; hero 0's skill 2 is LuffySkill2, whose state holds its long attack.
	static GameObject Hero(int id) {
		GameObject hero = new GameObject("Hero" + id);
		// EnemyScript looks for this tag among its ray hits when deciding to stop and attack.
		hero.tag = "Player";
		hero.transform.position = new Vector3(0, Ground, 0);
		hero.AddComponent<PlayerController>();
		Animator animator = hero.AddComponent<Animator>();
		hero.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1.2f);
		hero.AddComponent<SpriteRenderer>();
		hero.AddComponent<BlinkScript>();
		hero.AddComponent<Skill1>();
		// The trailing 0 goes to AutoReturn's delay, so the hero returns to Idle and clears
		// isUsingSkill with no wait.
		animator.AddEvent("Skill1", 0.5f, "AutoReturn", 0f);
		if (id == 0) {
			hero.AddComponent<LuffySkill2>();
			// The long attack runs from 0.1 to 0.6, and the return to idle follows at 0.7.
			animator.AddEvent("Skill2", 0.1f, "StartLongAttack2");
			animator.AddEvent("Skill2", 0.6f, "FinishLongAttack2");
			animator.AddEvent("Skill2", 0.7f, "AutoReturn", 0f);
		} else {
			hero.AddComponent<Skill2>();
			animator.AddEvent("Skill2", 0.5f, "AutoReturn", 0f);
		}
		// SkillCenter's end event clears isUsingSkill at once, then AutoReturn plays Idle 0.2
		// seconds later.
		hero.AddComponent<SkillCenter>().delayToReturnIdle = 0.2f;
		animator.AddEvent("SkillCenter", 1f, "AutoReturnIdleAfterSkillCenter");
		return Off(hero);
	}

	// An enemy prefab of the spawners: it attacks with CastAttack half a second into its attack.
	public static GameObject Enemy(string name, int health, int coin) {
		GameObject enemy = Host.Prefab(name);
		enemy.tag = "Enemy";
		EnemyScript script = enemy.AddComponent<EnemyScript>();
		script.moveSpeed = 2f;
		script.attackLength = 1f;
		script.health = health;
		script.coin = coin;
		// The stun lasts 0.3 seconds; at moveSpeed 2, PullBack moves the enemy back about 0.6
		// units in that time.
		script.MAX_STUN_COOLDOWN = 0.3f;
		script.attackTime = 1f;
		script.attackNames = new string[] { "Attack" };
		// CastAttack at 0.5 falls inside the 1 second attackTime, so the strike lands before
		// isAttacking clears.
		enemy.AddComponent<Animator>().AddEvent("Attack", 0.5f, "CastAttack");
		enemy.AddComponent<DetectorCollision>();
		enemy.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 1.2f);
		// Kinematic while alive; Die turns this off so the knock-back force can move the body.
		enemy.AddComponent<Rigidbody2D>().isKinematic = true;
		return enemy;
	}

	static GameObject Effect(string name) {
		GameObject effect = Host.Prefab(name);
		effect.AddComponent<EffectOneTime>();
		return effect;
	}

	static Transform Point(string name, float x) {
		GameObject point = new GameObject(name);
		point.transform.position = new Vector3(x, Ground, 0);
		return point.transform;
	}

	// A trigger box beyond a spawn point, behind the player for enemies from the other side.
	static void Box(string name, float x) {
		GameObject box = new GameObject(name);
		// The tag equals the name, matching EnemyScript's check for BoxPointLeft and
		// BoxPointRight.
		box.tag = name;
		box.transform.position = new Vector3(x, Ground, 0);
		BoxCollider2D collider = box.AddComponent<BoxCollider2D>();
		// A trigger, so enemies pass through it and get OnTriggerEnter2D.
		collider.size = new Vector2(1f, 5f);
		collider.isTrigger = true;
	}

	/// <summary>
	/// The Skill1Button constraint also admits Skill2Button, which derives from it.
	/// </summary>
	static T SkillButton<T>(string name, string side) where T : Skill1Button, new() {
		GameObject button = new GameObject(name);
		button.AddComponent<Image>();
		T script = button.AddComponent<T>();
		script.side = side;
		return script;
	}

	static void Pair(Skill1Button a, Skill1Button b) {
		a.otherButton = b;
		b.otherButton = a;
	}

	static Sprite[] Sprites(string prefix) {
		Sprite[] sprites = new Sprite[Heroes];
		for (int id = 0; id < Heroes; id++) {
			// Named prefix plus id, HeadIcon0 to HeadIcon21 for HeadIcon, so the index is the hero
			// id.
			sprites[id] = new Sprite(prefix + id);
		}
		return sprites;
	}

	static GameObject Off(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static T Off<T>(T behaviour) where T : Behaviour {
		behaviour.enabled = false;
		return behaviour;
	}
}
