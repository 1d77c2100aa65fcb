using UnityEngine;

/// <summary>
/// The centre skill; its clip's last event is AutoReturnIdleAfterSkillCenter.
/// </summary>
public class SkillCenter : AbstractSkill1 {

	public float delayToReturnIdle;

	public override void UseSkill() {
		StopOtherSkillThread();
		animator.Play("SkillCenter");
		PlayerController.Instance.UseSkill();
	}

	public virtual void AutoReturnIdleAfterSkillCenter() {
		PlayerController.Instance.isUsingSkill = false;
		PlayerController.Instance.AutoReturn(delayToReturnIdle);
	}
}
