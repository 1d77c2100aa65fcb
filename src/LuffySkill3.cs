/*
 * UseSkill flags the player and plays the animator state held in name. Other methods show the
 * effect at skillTransform with the lighting sound, switch the player's hittability off and on,
 * and set facing.
 */
using UnityEngine;

public class LuffySkill3 : AbstractSkill3 {

	/// <summary>
	/// Hides any inherited member named name, so animator.Play uses this value.
	/// </summary>
	public string name;
	public GameObject effect;
	public Transform skillTransform;
	
	public void SumonEffect(){
		effect.transform.position = skillTransform.position;
		effect.SetActive (true);
		SoundManager.Instance.MakeLightingSound ();
	}
	
	public override void UseSkill () {
		PlayerController.Instance.UseSkill();
		animator.Play(name);
	}
	
	/// <summary>
	/// Must be paired with SetNormal. After this runs, the player stays unhittable until SetNormal
	/// sets canGetHit back.
	/// </summary>
	public void SetBatTu(){
		PlayerController.Instance.canGetHit = false;
	}
	
	public void SetNormal(){
		PlayerController.Instance.canGetHit = true;
	}
	
	public override void TurnLeft(){
		PlayerController.Instance.ChangeDirection ("left");
	}
	
	public override void TurnRight(){
		PlayerController.Instance.ChangeDirection ("right");
	}
}
