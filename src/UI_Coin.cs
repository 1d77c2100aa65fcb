using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the coins of the current run in its Text.
/// </summary>
public class UI_Coin : MonoBehaviour {
	public static UI_Coin instance;

	void Awake() {
		instance = this;
	}

	public void UpdateCoin() {
		GetComponent<Text>().text = "" + GameController.Instance.currentCoin;
	}
}
