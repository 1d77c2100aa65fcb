/*
 * Bracketed by StartLongAttack and FinishLongAttack. During that window every frame draws a debug
 * ray and casts one of skillAttackLength toward the player's facing. Each "Enemy"-tagged collider
 * crossed is killed with DieBySkill, with a hit sound and a random effect.
 */
using UnityEngine;


public class PicolloSkill1 : Skill1 {
	/// <summary>
	/// Hides any inherited member named name.
	/// </summary>
	public string name;
	public Transform skillTransform;
	public bool isLongAttack;
	protected RaycastHit2D[] hits;
	/// <summary>
	/// Ray reach in world units, 2.5 unless set in the inspector.
	/// </summary>
	public float skillAttackLength = 2.5f;

	void Update(){
		
		if (isLongAttack) {
			// A facing other than "right" aims the ray left.
			DetectorCollision.Instance.DrawRay(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);
			hits= DetectorCollision.Instance.DetectedCollision(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);
			
			// Kills happen only when two or more colliders are hit.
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

	public void MakeMissSound(){
		SoundManager.Instance.MakeMissSound ();
	}

	public void StartLongAttack(){
		
		isLongAttack = true;
	}
	
	public void FinishLongAttack(){
		isLongAttack = false;
	}
	
}
