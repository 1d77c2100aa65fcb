/*
 * UseSkill calls StopOtherSkillThread, plays the animator state held in name and flags the player
 * as using a skill. GenSkillEffect plays the sword sound and spawns a new copy of skillEffect at
 * skillTransform's pose.
 */
using UnityEngine;

public class ChemBangSkill : AbstractSkill1 {

	/// <summary>
	/// Declaring name here hides any inherited member of that name, so animator.Play uses this
	/// field's inspector value.
	/// </summary>
	public string name;
	public GameObject skillEffect;
	public Transform skillTransform;
	
	public override void UseSkill(){
		StopOtherSkillThread ();
		animator.Play (name);
		PlayerController.Instance.UseSkill ();
	}

	public override void TurnLeft(){
		PlayerController.Instance.ChangeDirection ("left");
	}

	public override void TurnRight(){
		PlayerController.Instance.ChangeDirection ("right");
	}

	public void GenSkillEffect(){
		SoundManager.Instance.MakeSwordSound ();
		Instantiate (skillEffect, skillTransform.position, skillTransform.rotation);
	}
}
