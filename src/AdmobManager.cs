using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner, full screen ad and reward video. One instance survives scene loads; any later copy
/// destroys itself in Awake.
/// </summary>
public class AdmobManager : MonoBehaviour {
	public static AdmobManager Instance;

	public RewardBasedVideoAd rewardBasedVideo;

	// What the next reward video pays: read by the callers through Instance.
	public int MODE_DOUBLE_COIN = 0;
	public int MODE_TRY_CHAR = 1;
	public int currentRewardVideoMode;

	// Unscaled seconds between two full screen ads, and between two reward videos.
	public float timeBetweenFullBanner = 60f;
	public float timeBetweenRewardVideo = 60f;

	public BannerView bannerView;

	InterstitialAd interstitial;

	// Time.realtimeSinceStartup of the last full screen ad and the last video shown.
	float lastFullBannerTime;
	float lastRewardVideoTime;

	// Placeholder ad unit ids.
	string bannerId = "banner-ad-unit";
	string interstitialId = "interstitial-ad-unit";
	string rewardVideoId = "reward-video-ad-unit";

	void Awake() {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(gameObject);
		} else if (this != Instance) {
			Destroy(gameObject);
		}
	}

	void Start() {
		bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
		RequestInterstitial();

		// The first video is due at once.
		lastRewardVideoTime = -timeBetweenRewardVideo;
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		RequestRewardBasedVideo();
	}

	public void ShowBanner() {
		bannerView.Show();
	}

	public void HideBanner() {
		bannerView.Hide();
	}

	void RequestInterstitial() {
		interstitial = new InterstitialAd(interstitialId);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void CheckTimeToShowFullBanner() {
		if (interstitial.IsLoaded() && Time.realtimeSinceStartup - lastFullBannerTime >= timeBetweenFullBanner) {
			lastFullBannerTime = Time.realtimeSinceStartup;
			interstitial.Show();
			RequestInterstitial();
		}
	}

	public bool HasLoadVideo() {
		return rewardBasedVideo.IsLoaded();
	}

	public bool CheckTimeToShowRewardButton() {
		return Time.realtimeSinceStartup - lastRewardVideoTime >= timeBetweenRewardVideo;
	}

	public void RequestRewardBasedVideo() {
		rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardVideoId);
	}

	public void ShowRewardVideo() {
		if (rewardBasedVideo.IsLoaded()) {
			// Recorded first: the reward may load another scene.
			lastRewardVideoTime = Time.realtimeSinceStartup;
			rewardBasedVideo.Show();
		}
	}

	void HandleRewardBasedVideoLoaded(object sender, EventArgs args) {
		Debug.Log("Reward video loaded");
	}

	void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		Debug.Log("Reward video failed to load: " + args.Message);
	}

	void HandleRewardBasedVideoRewarded(object sender, Reward args) {
		if (currentRewardVideoMode == MODE_DOUBLE_COIN) {
			// Banked later by Quit or replay.
			GameController.Instance.currentCoin *= 2;
			UI_Coin.instance.UpdateCoin();
		} else if (currentRewardVideoMode == MODE_TRY_CHAR) {
			// A run with the hero shown on the picker, locked or not.
			DataScript.Instance.SetCurrentId(CharacterSystem.currentId);
			Application.LoadLevel(1);
		}
	}

	void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
		RequestRewardBasedVideo();
	}
}
