/*
 * Starts the skill animation held in name unless the player is already in a skill. The turn
 * methods set the player's facing.
 */
using UnityEngine;

public class IchigoSkill3 : AbstractSkill1 {

	/// <summary>
	/// Hides any inherited member named name, so animator.Play gets this inspector value.
	/// </summary>
	public string name;
	public GameObject skillEffect;
	public Transform skillTransform;
	
	public override void UseSkill () {

		// A press while the player is already using a skill does nothing, so it cannot cut into a
		// running one.
		if (PlayerController.Instance.isUsingSkill) {
			return;
		}
		
		StopOtherSkillThread();
		animator.Play(name);
		PlayerController.Instance.UseSkill();
		SoundManager.Instance.MakeSkillSound ();

	}

	public override void TurnLeft(){
		PlayerController.Instance.ChangeDirection ("left");
	}
	
	public override void TurnRight(){
		PlayerController.Instance.ChangeDirection ("right");
	}

	public void MakeThrowSound(){
		SoundManager.Instance.MakeMissSound();
	}

}
