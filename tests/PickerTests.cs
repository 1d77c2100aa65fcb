/*
 * Tests the hero picker in level 0. The heroes are ids 0 to 21, and paging wraps around at both
 * ends; the tests also cover unlocking with coins, the hint shown during the first play, and the
 * try button that offers hero 14 through a reward video. Picker loads the menu and steps one
 * frame. Tests set CurrentId, TutorialDone or Coin before calling it, because the picker reads
 * these prefs when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickerTests : World {
	static CharacterSystem Picker() {
		Application.LoadLevel(0);
		Host.Frame();
		return CharacterSystem.instance;
	}

	[Fact]
	public void PickAndUnlockAHero() {
		CharacterSystem picker = Picker();
		// A fresh start shows hero 0, locked, priced at 3000, which equals the whole starting
		// balance.
		Assert.Equal("3000", picker.unlockBtnText.text);
		Assert.False(picker.CanPlay());
		Send("CharacterSystem", "Next");
		// Unlocking hero 1 spends all 3000 coins. The button then shows a name instead of a price
		// and stops being clickable, and SaveCurrentId stores id 1.
		Send("CharacterSystem", "Unlock");
		Send("CharacterSystem", "SaveCurrentId");
		Assert.Equal("Hero1", picker.characterImage.sprite.name);
		Assert.Equal("Zoro", picker.unlockBtnText.text);
		Assert.False(picker.unlockButton.interactable);
		Assert.Equal(0, DataScript.coin);
		Assert.True(picker.CanPlay());
		Assert.Equal(1, DataScript.Instance.GetCurrentId());
	}

	[Fact]
	public void NextAndPreviousWrapAtBothEnds() {
		CharacterSystem picker = Picker();
		Send("CharacterSystem", "Previous");
		// Previous from hero 0 wraps to hero 21, which is priced at 5000.
		Assert.Equal("Hero21", picker.characterImage.sprite.name);
		Assert.Equal("5000", picker.unlockBtnText.text);
		Send("CharacterSystem", "Previous");
		Send("CharacterSystem", "Next");
		Assert.Equal("Hero21", picker.characterImage.sprite.name);
		Send("CharacterSystem", "Next");
		Assert.Equal("Hero0", picker.characterImage.sprite.name);
		Assert.Equal("3000", picker.unlockBtnText.text);
	}

	[Fact]
	public void UnlockWithTooFewCoinsOnlyClicks() {
		CharacterSystem picker = Picker();
		Send("CharacterSystem", "Previous");
		// 5000 is more than the 3000 on hand, so nothing is bought, the button stays clickable and
		// the tutorial is not marked done.
		Send("CharacterSystem", "Unlock");
		Assert.False(picker.HasUnlock(21));
		Assert.Equal(3000, DataScript.coin);
		Assert.Equal("5000", picker.unlockBtnText.text);
		Assert.True(picker.unlockButton.interactable);
		Assert.True(TutorialStateMachine.instance.isFirstimePlay);
	}

	[Fact]
	public void UnlockAllUnlocksEveryHeroForFree() {
		CharacterSystem picker = Picker();
		Send("CharacterSystem", "UnlockAll");
		// Checks all 22 ids, 0 to 21, and the balance must stay at 3000.
		Assert.All(Enumerable.Range(0, 22), id => Assert.True(picker.HasUnlock(id)));
		Assert.Equal(3000, DataScript.coin);
	}

	[Fact]
	public void HintShowsOnFirstPlayUntilFirstUnlock() {
		Picker();
		GameObject hint = Host.Find("Hint");
		Send("CharacterSystem", "Next");
		// The hint shows on hero 1 during the first play. Going back to hero 0 and unlocking it
		// for 3000 hides the hint and stores TutorialDone as 1, and the hint stays hidden when
		// paging on.
		Assert.True(hint.activeSelf);
		Send("CharacterSystem", "Previous");
		Send("CharacterSystem", "Unlock");
		Assert.False(hint.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
		Send("CharacterSystem", "Next");
		Assert.False(hint.activeSelf);
	}

	// The try button after Next from start: only for a locked hero 14, after the first play, with a video.
	[Theory]
	[InlineData(13, true, true, true)]
	[InlineData(13, false, true, false)]
	[InlineData(13, true, false, false)]
	[InlineData(14, true, true, false)]
	public void TryButtonConditions(int start, bool tutorialDone, bool video, bool shown) {
		// Starting at 13, Next lands on hero 14. Starting at 14, Next lands on 15, where the
		// button must stay hidden.
		PlayerPrefs.SetInt("TutorialDone", tutorialDone ? 1 : 0);
		PlayerPrefs.SetInt("CurrentId", start);
		GoogleMobileAds.Api.RewardBasedVideoAd.Instance.failMessage = video ? null : "No fill";
		Picker();
		Send("CharacterSystem", "Next");
		Assert.Equal(shown, Host.Find("TryButton").activeSelf);
	}

	[Fact]
	public void BuyingHero14HidesTryButton() {
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.SetInt("CurrentId", 14);
		// 20000 coins are given and the balance ends at 0, so hero 14 costs 20000.
		PlayerPrefs.SetInt("Coin", 20000);
		CharacterSystem picker = Picker();
		Assert.True(picker.tryButton.activeSelf);
		Send("CharacterSystem", "Unlock");
		Assert.False(picker.tryButton.activeSelf);
		Assert.Equal("White", picker.unlockBtnText.text);
		Assert.Equal(0, DataScript.coin);
	}

	[Fact]
	public void TryPanelNoClosesYesRunsHero14() {
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.SetInt("CurrentId", 13);
		GameObject panel = Picker().tryPanel;
		Send("CharacterSystem", "Next");
		Send("CharacterSystem", "TryButtonClick");
		Assert.True(panel.activeSelf);
		// No closes the panel and stays in the menu. Yes loads level 1 on the next frame with
		// Hero14 active.
		Send("CharacterSystem", "NoClick");
		Assert.False(panel.activeSelf);
		Assert.Equal(0, Application.loadedLevel);
		Send("CharacterSystem", "TryButtonClick");
		Send("CharacterSystem", "YesClick");
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Host.Find("Hero14").activeSelf);
	}
}
