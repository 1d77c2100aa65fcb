/*
 * Exercises sound settings, pausing, the game-over sequence, score and coin banking, and the
 * reward-video button. It loads scenes with Application.LoadLevel, steps frames and time with
 * Host, and sends messages to named objects the way buttons do. Each test starts from the world
 * that the World constructor empties, so any PlayerPrefs set before LoadRun are what the scene
 * reads when it starts. Level 0 holds the sound manager and the hero picker, and level 1 holds the
 * run.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : World {
	/// <summary>
	/// Read through the manager's singleton on every access, so it follows the GameController that
	/// a reload of level 1 creates.
	/// </summary>
	static GameState State {
		get { return GameStateManager.Instance().gameState; }
	}

	static void LoadRun() {
		// One frame after loading lets the scene's objects start before a test reads them or sends
		// messages to them.
		Application.LoadLevel(1);
		Host.Frame();
	}

	static void EndRun() {
		// Waits 1.1 s because EnemyHitEndsRunAfterDelay shows the state still Playing 0.9 s after
		// the death and GameOver by 1.1 s.
		Send("Hero0", "GetHit");
		Host.Run(1.1f);
	}

	static void Press(KeyCode key) {
		Host.PressKey(key);
		Host.Frame();
	}

	/// <summary>
	/// Checks the four things a pause switches together: the state, time scale 0 against 1, the
	/// pause panel, and a banner that is visible only while paused.
	/// </summary>
	static void AssertPaused(bool paused) {
		Assert.Equal(paused ? GameState.Paused : GameState.Playing, State);
		Assert.Equal(paused ? 0f : 1f, Time.timeScale);
		Assert.Equal(paused, Host.Find("PausePanel").activeSelf);
		Assert.Equal(paused, AdmobManager.Instance.bannerView.visible);
	}

	[Fact]
	public void SoundOnAtFirstRunGatesOneShots() {
		// PlayerPrefs are empty here, so both switches are expected on at first run.
		Application.LoadLevel(0);
		SoundManager sound = SoundManager.Instance;
		Assert.True(sound.isSoundEnable);
		Assert.True(sound.isMusicEnable);
		sound.MakeClickSound();
		Assert.NotNull(Host.Find("One shot audio"));
		// After 0.6 s the one-shot source is expected gone. Once OnOffSound turns sound off, a
		// click must not create a source at all.
		Host.Run(0.6f);
		Assert.Null(Host.Find("One shot audio"));
		Send("SoundManager", "OnOffSound");
		sound.MakeClickSound();
		Assert.Null(Host.Find("One shot audio"));
	}

	[Fact]
	public void SwitchesSetFlagsMusicAndPrefs() {
		Application.LoadLevel(0);
		SoundManager sound = SoundManager.Instance;
		AudioSource music = Find<AudioSource>("SoundManager");
		(string, bool, bool)[] steps = {
			("OnOffMusic", false, true), ("PlayMusic", false, true), ("OnOffMusic", true, true),
			("TurnOffMusic", false, true), ("TurnOffMusic", false, true), ("TurnOnMusic", true, true),
			("OnOffSound", true, false), ("OnOffSound", true, true), ("TurnOffSound", true, false),
			("TurnOffSound", true, false), ("TurnOnSound", true, true)
		};
		// In each step the music flag must match both the AudioSource's enabled state and the
		// Music pref. The sequence shows that PlayMusic leaves music off, that OnOffMusic toggles,
		// that repeated TurnOff and TurnOn calls change nothing, and that the sound switches leave
		// music on.
		foreach ((string method, bool on, bool soundOn) in steps) {
			Send("SoundManager", method);
			Assert.Equal(on, sound.isMusicEnable);
			Assert.Equal(on, music.enabled);
			Assert.Equal(soundOn, sound.isSoundEnable);
			Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt("Music"));
			Assert.Equal(soundOn ? 1 : 0, PlayerPrefs.GetInt("Sound"));
		}
	}

	[Fact]
	public void SettingsOutliveAQuit() {
		Application.LoadLevel(0);
		Send("SoundManager", "TurnOffMusic");
		Send("SoundManager", "OnOffSound");
		// Host.Reset leaves PlayerPrefs in place here, unlike the World constructor, which clears
		// them. Scenes must be registered again after the reset, so the reloaded menu has to read
		// the switched-off settings back.
		Host.Quit();
		Host.Reset();
		Scenes.Register();
		Application.LoadLevel(0);
		Assert.False(SoundManager.Instance.isMusicEnable);
		Assert.False(SoundManager.Instance.isSoundEnable);
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void PauseAndResume() {
		LoadRun();
		Send("GameController", "Pause");
		AssertPaused(true);
		Send("GameController", "Resume");
		AssertPaused(false);
	}

	[Fact]
	public void EscapePausesResumesThenQuitsAfterGameOver() {
		LoadRun();
		Press(KeyCode.Escape);
		AssertPaused(true);
		Press(KeyCode.Escape);
		AssertPaused(false);
		// Once the run is over, Escape no longer toggles the pause and instead returns to level 0.
		EndRun();
		Press(KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RReloadsThePausedRunPlaying() {
		LoadRun();
		GameController first = GameController.Instance;
		Send("GameController", "Pause");
		// R while paused must reload level 1 with a new GameController and undo the pause, leaving
		// the state Playing and the time scale at 1.
		Press(KeyCode.R);
		Assert.NotSame(first, GameController.Instance);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(GameState.Playing, State);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void EnemyHitEndsRunAfterDelay() {
		// The stored high score of 5 is below the score of 7 set after loading, so game over must
		// raise it.
		PlayerPrefs.SetInt("HighScore", 5);
		LoadRun();
		DataScript.Instance.score = 7;
		PlayerController hero = PlayerController.Instance;
		// Steps at most 600 frames until an enemy reaches the hero, which here can still be hit.
		for (int i = 0; i < 600 && !hero.isDie; i++) {
			Host.Frame();
		}
		Host.Run(0.9f);
		Assert.Equal(GameState.Playing, State);
		Host.Run(0.2f);
		Assert.Equal(GameState.GameOver, State);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(7, PlayerPrefs.GetInt("Score"));
		Assert.Equal(7, PlayerPrefs.GetInt("HighScore"));
		// The score is saved to the Score pref first and then reset to 0 for the next run.
		Assert.Equal(0, DataScript.Instance.score);
		Assert.True(Host.Find("GameOverPanel").activeSelf);
		Assert.True(Host.Find("RewardVideoBtn").activeSelf);
		Assert.False(Host.Find("UICoin").activeSelf);
		Assert.True(AdmobManager.Instance.bannerView.visible);
	}

	[Fact]
	public void LowerScoreKeepsHighScore() {
		PlayerPrefs.SetInt("HighScore", 5);
		LoadRun();
		DataScript.Instance.score = 3;
		EndRun();
		Assert.Equal(3, PlayerPrefs.GetInt("Score"));
		Assert.Equal(5, PlayerPrefs.GetInt("HighScore"));
	}

	[Fact]
	public void HitWhileCanGetHitIsFalseIsIgnored() {
		LoadRun();
		// Sent before EndRun. Afterwards the hit must neither kill the hero nor end the run.
		Send("Hero0", "ObitoTangHinh");
		EndRun();
		Assert.Equal(GameState.Playing, State);
		Assert.False(PlayerController.Instance.isDie);
	}

	[Fact]
	public void PauseDuringGameOverWaitDelaysIt() {
		LoadRun();
		Send("Hero0", "GetHit");
		// 0.5 s of the game-over wait passes, then the 2 s spent paused does not count, since the
		// pause sets the time scale to 0. After Resume, 0.4 s more makes 0.9 s, which is still
		// Playing, and a further 0.2 s passes the delay.
		Host.Run(0.5f);
		Send("GameController", "Pause");
		Host.Run(2f);
		Assert.Equal(GameState.Paused, State);
		Send("GameController", "Resume");
		Host.Run(0.4f);
		Assert.Equal(GameState.Playing, State);
		Host.Run(0.2f);
		Assert.Equal(GameState.GameOver, State);
		Assert.True(Host.Find("GameOverPanel").activeSelf);
	}

	// The reward button needs a loaded video, one due (none shown lately) and no test mode.
	[Theory]
	[InlineData(false, false, false, true)]
	[InlineData(true, false, false, false)]
	[InlineData(false, true, false, false)]
	[InlineData(false, false, true, false)]
	public void RewardButtonConditions(bool loadFails, bool videoSeen, bool testMode, bool shown) {
		// A non-null message makes the reward-video load fail with that text when the run loads.
		RewardBasedVideoAd.Instance.failMessage = loadFails ? "No fill" : null;
		LoadRun();
		if (videoSeen) {
			// Showing a video during the run is the case in which the button must stay hidden.
			AdmobManager.Instance.ShowRewardVideo();
		}
		GameController.Instance.isTestMode = testMode;
		EndRun();
		Assert.Equal(shown, Host.Find("RewardVideoBtn").activeSelf);
	}

	[Fact]
	public void KillGivesCoinsAndQuitBanksThem() {
		LoadRun();
		// With a multiplier of 3, one kill must give 6 coins. The 0.6 s wait lets the first Enemy1
		// spawn.
		DataScript.Instance.mulCoin = 3;
		Host.Run(0.6f);
		GameObject.Find("Enemy1(Clone)").GetComponent<EnemyScript>().DieBySkill();
		Assert.Equal(6, GameController.Instance.currentCoin);
		Assert.Equal("6", Find<Text>("UICoin").text);
		Send("GameController", "Quit");
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Host.Find("CharacterSystem"));
		// Quit adds the 6 coins to the starting 3000 and stores the total in both DataScript.coin
		// and the Coin pref.
		Assert.Equal(3006, DataScript.coin);
		Assert.Equal(3006, PlayerPrefs.GetInt("Coin"));
	}

	[Fact]
	public void ReplayBanksCoins() {
		LoadRun();
		GameController.Instance.currentCoin = 5;
		// Replay banks the run's 5 coins onto the 3000, giving 3005.
		Send("GameController", "AddCoinWhenReplay");
		Assert.Equal(3005, PlayerPrefs.GetInt("Coin"));
	}

	[Theory]
	[InlineData("ClickYes", 10)]
	[InlineData("ClickNo", 5)]
	public void RewardPanelYesDoublesCoins(string click, int coins) {
		LoadRun();
		AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_TRY_CHAR;
		GameController.Instance.currentCoin = 5;
		EndRun();
		// The button hides itself and opens the panel.
		Send("GameController", "RewardVideoBtnClick");
		Assert.False(Host.Find("RewardVideoBtn").activeSelf);
		Assert.True(Host.Find("RewardVideoPanel").activeSelf);
		// Yes doubles the 5 coins to 10, and No keeps 5. Either choice closes the panel and leaves
		// a new video loaded.
		Send("GameController", click);
		Assert.False(Host.Find("RewardVideoPanel").activeSelf);
		Assert.Equal(coins, GameController.Instance.currentCoin);
		Assert.True(AdmobManager.Instance.HasLoadVideo());
		Send("GameController", "Quit");
		Assert.Equal(3000 + coins, DataScript.coin);
	}

	[Fact]
	public void FailedVideoLoadIsLoggedAndRequestedAgainOnQuit() {
		// Console output is captured while the level loads so the logged failure can be checked.
		// It is restored before the asserts run.
		TextWriter stdout = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		RewardBasedVideoAd.Instance.failMessage = "No fill";
		LoadRun();
		Console.SetOut(stdout);
		Assert.Contains("No fill", log.ToString());
		GameController.Instance.currentCoin = 5;
		// With no video loaded, Yes must leave the 5 coins as they are.
		Send("GameController", "ClickYes");
		Assert.Equal(5, GameController.Instance.currentCoin);
		// The failure is cleared so that the new request made on Quit succeeds.
		RewardBasedVideoAd.Instance.failMessage = null;
		Send("GameController", "Quit");
		Assert.True(AdmobManager.Instance.HasLoadVideo());
	}
}
