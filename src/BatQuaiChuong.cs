/*
 * Runs a channelled area skill. SumonCircle shows the circle and sets isUsingSkill. While that
 * flag holds, every frame lets taps turn the player and casts a ray toward the player's facing
 * that kills each "Enemy"-tagged collider it crosses. ChangeToLoop and ChangeToEnd move the
 * animator on to "Loop" and then "End" on timers. HideCircle or HideEffectWhenDie clear the flag
 * and stop the sweep.
 */
using UnityEngine;
using System.Collections;

public class BatQuaiChuong : SkillCenter {

	public GameObject circle;
	public GameObject hitEffect;
	public Transform skillTransform;
	public float delayToLoop;
	public float skillTime;
	public bool isUsingSkill;
	private DetectorCollision detector;
	protected RaycastHit2D[] hits;
	public float skillAttackLength;
	public GameObject solidColorObject;
	public SkillCenterButton centerButton;

	
	
	/// <summary>
	/// Calls the base Awake first so SkillCenter's own setup still runs. The sweep in Update needs
	/// a DetectorCollision on this same GameObject.
	/// </summary>
	private void Awake(){
		
		base.Awake ();
		detector = GetComponent<DetectorCollision> ();
		
	}
	
	private void Update(){

		if(isUsingSkill){

			if(Input.GetMouseButtonDown(0))  {
				// Screen.height / 5 is integer division, so on a 1080-high screen taps at y 216 or
				// lower do nothing, and so does any tap while paused. A tap exactly at the
				// horizontal centre turns neither way.
				if(Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused){
					if (Input.mousePosition.x > Screen.width / 2)
						PlayerController.Instance.ChangeDirection ("right");
					
					if (Input.mousePosition.x < Screen.width / 2)
						PlayerController.Instance.ChangeDirection ("left");
				}
			}
			
			// Any facing other than "right" casts the ray to the left.
			hits= detector.DetectedCollision(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);

			// Acts only when the ray reports two or more colliders.
			if(hits.Length > 1){
				foreach(RaycastHit2D hit in hits)
				{
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
					}
				}

			}
		}
	}
	
	public void SumonCircle(){
		circle.SetActive(true);
		isUsingSkill = true;
	}
	
	public void HideCircle(){
		circle.SetActive(false);
		isUsingSkill = false;
	}
	
	public void ShowHitEffect(){
		hitEffect.SetActive (true);
	}
	
	public void HideHitEffect(){
		hitEffect.SetActive (false);
		
	}
	
	/// <summary>
	/// Must be run through StartCoroutine. It waits delayToLoop, plays "Loop", then chains
	/// ChangeToEnd, so with 0.5 and 3 "End" plays 3.5 scaled seconds after the start.
	/// </summary>
	public IEnumerator ChangeToLoop(){
		yield return new WaitForSeconds (delayToLoop);
		animator.Play("Loop");
		
		StartCoroutine (ChangeToEnd());
	}
	
	public IEnumerator ChangeToEnd(){
		yield return new WaitForSeconds (skillTime);
		animator.Play("End");
	}
	
	public void MakeSkillSound(){
		SoundManager.Instance.MakeSkillSound ();
	}
	
	public void MakeBatQuaiHitSound(){
		SoundManager.Instance.MakeMissSound ();
	}
	
	public void MakeBatQuaiFinishSound(){

	}
	
	public void EnableSolidColor(){
		solidColorObject.SetActive (true);
	}
	
	public void HideSolidColor(){
		solidColorObject.SetActive (false);
	}
	
	/// <summary>
	/// Turns off all three visuals, and HideCircle also clears isUsingSkill, which ends the sweep
	/// in Update.
	/// </summary>
	public void HideEffectWhenDie(){
		HideHitEffect ();
		HideSolidColor ();
		HideCircle ();
	}

}
