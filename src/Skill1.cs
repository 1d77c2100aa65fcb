/*
 * Skill 1 stops the hero's other coroutines, then plays its clip.
 */
using UnityEngine;

public class Skill1 : AbstractSkill1 {

	public override void UseSkill() {
		StopOtherSkillThread();
		animator.Play("Skill1");
		PlayerController.Instance.UseSkill();
	}
}
