using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine is one static world: each test starts from it emptied, cleared PlayerPrefs, a fresh
// ad service and the example's scenes registered.
public abstract class World {
	protected World() {
		Host.Reset();
		PlayerPrefs.DeleteAll();
		RewardBasedVideoAd.Reset();
		Scenes.Register();
	}

	protected static T Find<T>(string name) {
		return Host.Find(name).GetComponent<T>();
	}

	// As a button's click or a clip's event does.
	protected static void Send(string name, string method, object arg = null) {
		if (arg == null) {
			GameObject.Find(name).SendMessage(method);
		} else {
			GameObject.Find(name).SendMessage(method, arg);
		}
	}
}
