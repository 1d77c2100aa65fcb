/*
 * Skill 2: the same steps as Skill1, playing the Skill2 state.
 */
using UnityEngine;

public class Skill2 : AbstractSkill3 {

	public override void UseSkill() {
		StopOtherSkillThread();
		animator.Play("Skill2");
		PlayerController.Instance.UseSkill();
	}
}
