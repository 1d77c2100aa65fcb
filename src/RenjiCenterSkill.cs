/*
 * Calls StopOtherSkillThread, plays the animator state named by name, flags the player and plays
 * the skill sound.
 */
using UnityEngine;

public class RenjiCenterSkill : SkillCenterScript {

	public override void UseSkill () {
		StopOtherSkillThread ();
		animator.Play (name);
		PlayerController.Instance.UseSkill();
		SoundManager.Instance.MakeSkillSound ();
	}
}
