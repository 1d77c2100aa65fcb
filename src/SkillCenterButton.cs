/*
 * Cooldown of the single centre button: Click fires the hero's SkillCenter only when coolTime has
 * counted down to zero or below.
 */
using UnityEngine;

public class SkillCenterButton : MonoBehaviour {

	public static SkillCenterButton instance;
	public float coolTimeMax;
	public float coolTime;

	void Awake() {
		instance = this;
	}

	void Update() {
		if (coolTime > 0) {
			coolTime -= Time.deltaTime;
		}
	}

	public void Click() {
		if (coolTime <= 0) {
			PlayerController.Instance.GetComponent<SkillCenter>().UseSkill();
			coolTime = coolTimeMax;
		}
	}

	/// <summary>
	/// Setting 0 lets the next Click fire at once.
	/// </summary>
	public void Refresh() {
		coolTime = 0;
	}
}
