using UnityEngine;

/// <summary>
/// First play of the hero picker: until the first unlock, changing hero shows a hint that points
/// at the unlock button.
/// </summary>
public class TutorialStateMachine : MonoBehaviour {
	public static TutorialStateMachine instance;

	public bool isFirstimePlay;

	public GameObject hint;

	void Awake() {
		instance = this;
		// "TutorialDone" is 1 once a hero has been unlocked; a missing key reads as 0.
		isFirstimePlay = PlayerPrefs.GetInt("TutorialDone") == 0;
	}

	public void ChangeCharacter() {
		if (isFirstimePlay) {
			hint.SetActive(true);
		}
	}

	public void UnlockBtnClick() {
		hint.SetActive(false);
		isFirstimePlay = false;
		PlayerPrefs.SetInt("TutorialDone", 1);
		PlayerPrefs.Save();
	}
}
