/*
 * UseSkill plays the skill sound, calls StopOtherSkillThread, plays the animator state named by
 * name and flags the player. Two further methods play the lighting and miss sounds.
 */
using UnityEngine;

public class IceSwordSkillCenter : SkillCenterScript {
	
	
	public override void UseSkill () {

		SoundManager.Instance.MakeSkillSound();
		StopOtherSkillThread();
		animator.Play(name);
		PlayerController.Instance.UseSkill();
	}

	public void MakeLightingSound(){
		SoundManager.Instance.MakeLightingSound ();
	}

	public void MakeWindSound(){
		SoundManager.Instance.MakeMissSound();
	}

}
