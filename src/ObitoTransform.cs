/*
 * SkillCenter subclass whose methods forward to PlayerController. Transform and FinishTransform
 * trigger player actions, the return helper restores hits and the return to idle, and ShowCounter
 * activates counter.
 */
using UnityEngine;

public class ObitoTransform : SkillCenter {

	public  PlayerController playerController;
	public GameObject counter;

	public void Transform(){
		playerController.ObitoTangHinh ();
	
	}
	public void DumbReturnIdleAfterSkillCenter(){
		PlayerController.Instance.isUsingSkill=false;
		PlayerController.Instance.canGetHit = true;
		PlayerController.Instance.AutoReturn(delayToReturnIdle);
	}

	public void ShowCounter(){
		counter.SetActive(true);
	}

	public void FinishTransform(){
		playerController.UseSkill ();
		animator.Play("FinishTransform");
	
	}



}
