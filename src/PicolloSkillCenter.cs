/*
 * Runs a slow-motion bomb skill. UseSkill marks the skill active, makes the player unhittable,
 * drops Time.timeScale to 0.2 and starts FinishSKillCenterThread. That coroutine plays
 * "Skill3End", restores normal time, then lets the player be hit again after delayBeforeCanGetHit.
 * While isUsingSkill holds, taps turn the player, and only SetNonUsingSkill clears it.
 */
using UnityEngine;
using System.Collections;

public class PicolloSkillCenter : SkillCenter {

	public bool isUsingSkill;
	public float skillCenterTime;
	public GameObject miniBomb;
	public Transform miniBombTransform;
	public float delayBeforeCanGetHit;

	void Update(){
		if(isUsingSkill){
			
			if(Input.GetMouseButtonDown(0))  {
				// Bottom-fifth taps, paused taps and taps exactly at the centre column are
				// ignored.
				if(Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused){
					if (Input.mousePosition.x > Screen.width / 2)
						PlayerController.Instance.ChangeDirection ("right");
					
					if (Input.mousePosition.x < Screen.width / 2)
						PlayerController.Instance.ChangeDirection ("left");
				}
			}
		}
	}

	public override void UseSkill () {
		base.UseSkill();
		
		isUsingSkill = true;

		// Stops BlinkScript's coroutines before calling EnableSprite, so none of them can act on
		// the sprite after it is turned on.
		BlinkScript.instance.StopAllCoroutines ();
		BlinkScript.instance.EnableSprite ();
		PlayerController.Instance.canGetHit = false;

		StartCoroutine (FinishSKillCenterThread());
		Time.timeScale = 0.2f;
	}

	IEnumerator FinishSKillCenterThread(){
		// Scaled time runs at 0.2 here, so skillCenterTime 2 waits 0.4 scaled seconds, which is 2
		// real seconds.
		yield return new WaitForSeconds (skillCenterTime/5);
		animator.Play("Skill3End");
		Time.timeScale = 1f;
		// This wait runs at normal speed because timeScale was restored just above.
		yield return new WaitForSeconds (delayBeforeCanGetHit);
		SetCanGetHit ();
	}

	public void SetNonUsingSkill(){
		isUsingSkill = false;
	}

	public void SetCanGetHit(){
		PlayerController.Instance.canGetHit = true;
	}

	public void SumonMiniBomb(){
		Instantiate (miniBomb, miniBombTransform.position, miniBombTransform.rotation);
		SoundManager.Instance.MakeSmallBlastSound ();
	}

	/// <summary>
	/// Does not call the base version. It refreshes the skill button, clears the player's
	/// isUsingSkill and asks for a return to idle after delayToReturnIdle.
	/// </summary>
	public override void AutoReturnIdleAfterSkillCenter(){

		SkillCenterButton.instance.Refresh ();
		PlayerController.Instance.isUsingSkill = false;
		PlayerController.Instance.AutoReturn (delayToReturnIdle);
	}
}
