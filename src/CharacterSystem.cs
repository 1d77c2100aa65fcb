/*
 * Drives a character selection screen. A static current index steps through a sprite array and
 * wraps around at both ends. Each change refreshes the unlock button, which shows the name when
 * the index is unlocked or the price otherwise. Unlock state is kept per index in PlayerPrefs,
 * under the index's decimal string with value 1, and purchases debit coins through DataScript.
 * Start loads the saved index and SaveCurrentId writes it back, while a confirmed try panel
 * requests a reward video in try-character mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSystem : MonoBehaviour {
	public int maxId;
	public Sprite[] sprites;
	public Image characterImage;

	/// <summary>
	/// Static, so it outlives this component; Start replaces it with the stored index.
	/// </summary>
	static public int currentId = 0;

	public Text unlockBtnText;

	public Button unlockButton;

	public static CharacterSystem instance;

	public GameObject tryButton;

	public GameObject tryPanel;

	public int numChar;

	void Awake() {
		// Set in Awake so other scripts can reach this component through instance.
		instance = this;
	}

	void Start() {
		currentId = DataScript.Instance.GetCurrentId();
		characterImage.sprite = sprites[currentId];
		UpdateUnlockButtonText();
	}
	public void Next() {
		SoundManager.Instance.MakeClickSound();
		currentId ++;
		// Wraps past maxId to 0, so sprites needs at least maxId + 1 entries; with maxId 21,
		// stepping from 21 gives 0.
		if (currentId > maxId) {
			currentId = 0;
		}
		characterImage.sprite = sprites[currentId];
		UpdateUnlockButtonText();

		TutorialStateMachine.instance.ChangeCharacter();

	}
	public void Previous() {
		SoundManager.Instance.MakeClickSound();
		currentId --;
		// Going below 0 wraps to maxId, so with maxId 21, stepping back from 0 gives 21.
		if (currentId < 0) {
			currentId = maxId;
		}
		characterImage.sprite = sprites[currentId];
		UpdateUnlockButtonText();
		TutorialStateMachine.instance.ChangeCharacter();

	}

	public void UpdateUnlockButtonText() {
		if (HasUnlock(currentId)) {
			unlockBtnText.text = GetCharName(currentId);
			unlockButton.interactable = false;

			// The try button is only changed outside first-time play; during it, the button keeps
			// its state.
			if (TutorialStateMachine.instance.isFirstimePlay == false) {
				tryButton.SetActive(false);
			}

		} else {
			unlockBtnText.text = "" + GetPriceOfChar(currentId);
			unlockButton.interactable = true;

			// If no reward video is loaded, the try button keeps whatever state it had.
			if (TutorialStateMachine.instance.isFirstimePlay == false && AdmobManager.Instance.HasLoadVideo()) {
				if (currentId == 14) {
					tryButton.SetActive(true);

				} else {
					tryButton.SetActive(false);
				}
			}

		}
	}

	public bool HasUnlock(int id) {
		string key = "" + id;
		// GetInt returns 0 for a missing key, so an index that was never bought reads as locked.
		if (PlayerPrefs.GetInt(key) == 1) {
			return true;
		}
		return false;
	}
	public void SaveCurrentId() {
		DataScript.Instance.SetCurrentId(currentId);
	}

	public int GetPriceOfChar(int id) {
		switch(id) {
		case(0): return 3000;
		case(1): return 3000;
		case(2): return 3000;
		case(3): return 3000;
		case(4): return 3000;
		case(5): return 5000;
		case(6): return 5000;
		case(7): return 5000;
		case(8): return 10000;
		case(9): return 10000;
		case(10): return 10000;
		case(11): return 15000;
		case(12): return 15000;
		case(13): return 15000;
		case(14): return 20000;
		case(15): return 10000;
		case(16): return 8000;
		case(17): return 12000;
		case(18): return 12000;
		case(19): return 15000;
		case(20): return 20000;
		case(21): return 5000;
		// Ids outside 0 to 21 fall back to 5000.
		default: return 5000;
		}
	}
	public string GetCharName(int id) {
		switch(id) {
		case(0): return "Luffy";
		case(1): return "Zoro";
		case(2): return "Nami";
		case(3): return "Shanks";
		case(4): return "Ace";
		case(5): return "Enel";
		case(6): return "Nico";
		case(7): return "Smoker";
		case(8): return "Shiki";
		case(9): return "Akainu";
		case(10): return "Jinbei";
		case(11): return "MiHawk";
		case(12): return "Magelan";
		case(13): return "Black";
		case(14): return "White";
		case(15): return "Gold-Fide";
		case(16): return "SSJ3";
		case(17): return "SSJ4-Gok";
		case(18): return "Veg-SSJ4";
		case(19): return "Future Trunks";
		case(20): return "Blue SSJ";
		case(21): return "Enel";
		default: return "Hero";
		}
	}

	public bool CanPlay() {
		if (HasUnlock(currentId)) {
			return true;
		}
		return false;
	}

	public void Unlock() {
		string key = "" + currentId;
		// When coins fall short, only a click sound plays and nothing is saved.
		if (DataScript.coin >= GetPriceOfChar(currentId)) {
			// The flag is written and saved before BuyCharacter debits the price.
			PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.Save();
			DataScript.Instance.BuyCharacter(GetPriceOfChar(currentId));

			SoundManager.Instance.MakeUnlockSound();
			UpdateUnlockButtonText();
			TutorialStateMachine.instance.UnlockBtnClick();
			tryButton.SetActive(false);

		} else {
			
			SoundManager.Instance.MakeClickSound();
		}



	}

	public void UnlockAll() {
		// Marks every index from 0 through maxId inclusive, then calls Save once after the loop.
		for (int index = 0;index <= maxId;++index) {
			string key = "" + index;
			PlayerPrefs.SetInt(key, 1);

		}
		PlayerPrefs.Save();
	}

	public void TryButtonClick() {
		Debug.Log("ID: " + currentId);
		tryPanel.SetActive(true);
	}

	public void YesClick() {
		tryPanel.SetActive(false);
		// The mode is set before ShowRewardVideo is called.
		AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_TRY_CHAR;
		AdmobManager.Instance.ShowRewardVideo();
	}

	public void NoClick() {
		tryPanel.SetActive(false);
	}
}
