/*
 * UseSkill calls StopOtherSkillThread, plays the state in name, flags the player and plays the
 * skill sound. ShowWeapon places the weapon at the side the player faces, turns it to match,
 * activates it and sends it the facing string.
 */
using UnityEngine;

public class RenjiSkill2 : AbstractSkill3 {
	/// <summary>
	/// Hides any inherited member named name.
	/// </summary>
	public string name;
	public Transform pointLeft;
	public Transform pointRight;
	public GameObject weapon;

	public override void UseSkill () {
		StopOtherSkillThread ();
		animator.Play(name);
		PlayerController.Instance.UseSkill();
		SoundManager.Instance.MakeSkillSound ();
		

	}

	public void ShowWeapon(){

		// Any facing other than "left" uses pointRight with no rotation.
		if (PlayerController.Instance.currentDirection == "left") {
			weapon.transform.position = pointLeft.position;
			weapon.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		} else {
			weapon.transform.position = pointRight.position;
			weapon.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		weapon.SetActive (true);
		// Sent after activation, using the same facing string that chose the side above.
		weapon.SendMessage ("SetDirection", PlayerController.Instance.currentDirection);
	}
	
	public override void TurnLeft(){
		PlayerController.Instance.ChangeDirection ("left");
	}
	
	public override void TurnRight(){
		PlayerController.Instance.ChangeDirection ("right");
	}
}
