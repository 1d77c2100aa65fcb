/*
 * Drives a channelled aura skill. While isUsingSkill is true, every frame lets taps on the upper
 * screen turn the player and casts a ray toward the facing that kills tagged enemies with
 * DieBySkill. SumonCircle and HideCircle only show or hide the aura and leave isUsingSkill alone,
 * so the sweep depends on that field only. ChangeToLoop chains into ChangeToEnd to step the
 * animator through "Loop" to "End".
 */
using UnityEngine;
using System.Collections;

public class KaioKen : SkillCenter {

	public GameObject saura;
	public GameObject hitEffect;
	public Transform skillTransform;
	public float delayToLoop;
	public float skillTime;
	public bool isUsingSkill;
	private DetectorCollision detector;
	protected RaycastHit2D[] hits;
	public float skillAttackLength;
	public SkillCenterButton centerButton;
	
	private void Update(){

		
		if(isUsingSkill){

			if(Input.GetMouseButtonDown(0))  {
				// Taps in the bottom fifth of the screen (integer division) or while paused are
				// ignored. A tap exactly at the centre column turns neither way.
				if(Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState != GameState.Paused){
					if (Input.mousePosition.x > Screen.width / 2)
						PlayerController.Instance.ChangeDirection ("right");

					if (Input.mousePosition.x < Screen.width / 2)
						PlayerController.Instance.ChangeDirection ("left");
				}
			}
			
			// Casts through the shared DetectorCollision.Instance. Any facing other than "right"
			// casts left.
			hits= DetectorCollision.Instance.DetectedCollision(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);

			// Acts only when two or more colliders are hit.
			if(hits.Length > 1){
				foreach(RaycastHit2D hit in hits)
				{
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeRandomHitSound();
						SpecialEffectsHelper.Instance.GenRandomEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
				
			}
		}

	}

	public void SumonCircle(){
		saura.SetActive(true);
	}

	public void HideCircle(){
		saura.SetActive(false);
	}

	public void ShowHitEffect(){
		hitEffect.SetActive (true);
	}

	public void HideHitEffect(){
		hitEffect.SetActive (false);

	}

	/// <summary>
	/// Must be started with StartCoroutine. With delayToLoop 1 and skillTime 2, "Loop" plays at 1
	/// and "End" at 3 scaled seconds.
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

	/// <summary>
	/// Turns off the hit effect and aura. isUsingSkill keeps whatever value it had.
	/// </summary>
	public void HideEffectWhenDie(){
		HideHitEffect ();
		HideCircle ();
	}

}
