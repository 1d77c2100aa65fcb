using UnityEngine;

/// <summary>
/// Coins, the chosen hero and the score. One instance survives scene loads; any later copy
/// destroys itself in Awake.
/// </summary>
public class DataScript : MonoBehaviour {
	public static DataScript Instance;

	// Mirrors the "Coin" key.
	public static int coin;

	public int mulCoin = 1;

	public int score;

	// Set in the scene; off means waves come from the data file.
	public bool isRandomMode;

	void Awake() {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(gameObject);
		} else if (this != Instance) {
			Destroy(gameObject);
		}

		// A first run starts with the cheapest hero's price, so one hero can be unlocked.
		if (!PlayerPrefs.HasKey("Coin")) {
			PlayerPrefs.SetInt("Coin", 3000);
			PlayerPrefs.Save();
		}
		coin = PlayerPrefs.GetInt("Coin");
	}

	public void AddCoin(int num) {
		coin += num;
		SaveCoin();
	}

	public void BuyCharacter(int price) {
		coin -= price;
		SaveCoin();
	}

	void SaveCoin() {
		PlayerPrefs.SetInt("Coin", coin);
		PlayerPrefs.Save();
	}

	public int GetCurrentId() {
		return PlayerPrefs.GetInt("CurrentId");
	}

	public void SetCurrentId(int id) {
		PlayerPrefs.SetInt("CurrentId", id);
		PlayerPrefs.Save();
	}

	public void SaveScore() {
		PlayerPrefs.SetInt("Score", score);
		PlayerPrefs.Save();
	}

	public void SetHighScore() {
		if (score > PlayerPrefs.GetInt("HighScore")) {
			PlayerPrefs.SetInt("HighScore", score);
			PlayerPrefs.Save();
		}
	}

	public void ResetScore() {
		score = 0;
	}

	public bool IsEnableRandomMode() {
		return isRandomMode;
	}
}
