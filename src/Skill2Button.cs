/*
 * A skill button that uses the hero's first AbstractSkill3 component.
 */
using UnityEngine;

public class Skill2Button : Skill1Button {

	protected override AbstractSkill1 GetSkill() {
		return PlayerController.Instance.GetComponent<AbstractSkill3>();
	}
}
