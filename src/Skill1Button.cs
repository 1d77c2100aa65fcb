using UnityEngine;

/// <summary>
/// A left or right skill button; the two of a skill share its cooldown.
/// </summary>
public class Skill1Button : MonoBehaviour {

	public float coolTimeMax;
	public float coolTime;
	public string side;
	public Skill1Button otherButton;

	protected void Update() {
		if (coolTime > 0) {
			coolTime -= Time.deltaTime;
		}
	}

	public void Click() {
		if (coolTime > 0) {
			return;
		}
		AbstractSkill1 skill = GetSkill();
		if (side == "left") {
			skill.TurnLeft();
		} else {
			skill.TurnRight();
		}
		skill.UseSkill();
		coolTime = coolTimeMax;
		otherButton.coolTime = coolTimeMax;
	}

	public void Refresh() {
		coolTime = 0;
	}

	/// <summary>
	/// The hero's skill 1: neither a skill-2 nor a centre skill.
	/// </summary>
	protected virtual AbstractSkill1 GetSkill() {
		foreach (AbstractSkill1 skill in PlayerController.Instance.gameObject.GetComponents<AbstractSkill1>()) {
			if (!(skill is AbstractSkill3) && !(skill is SkillCenter)) {
				return skill;
			}
		}
		return null;
	}
}
