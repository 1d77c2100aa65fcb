/*
 * Holds both skill-1 buttons behind a static instance, so Refresh clears their cooldowns together.
 */
using UnityEngine;

public class Skill1ButtonsControl : MonoBehaviour {

	public static Skill1ButtonsControl instance;
	public Skill1Button[] skill1Buttons;

	void Awake() {
		instance = this;
	}

	public void Refresh() {
		foreach (Skill1Button button in skill1Buttons) {
			button.Refresh();
		}
	}
}
