/*
 * Bracketed by StartLongAttack2 and FinishLongAttack2. During that window every frame draws a
 * debug ray and casts one of skillAttackLength toward the player's facing. Each "Enemy"-tagged
 * collider the ray crosses is killed with DieBySkill, with a hit sound and a random effect.
 */
using UnityEngine;


public class LuffySkill2 : Skill2 {
	
	/// <summary>
	/// Hides any inherited member named name.
	/// </summary>
	public string name;
	public Transform skillTransform;
	public bool isLongAttack;
	protected RaycastHit2D[] hits;
	/// <summary>
	/// Reach of the ray in world units, 2.5 unless set in the inspector.
	/// </summary>
	public float skillAttackLength = 2.5f;

	void Update(){

		if (isLongAttack) {
			// Any facing other than "right" draws and casts to the left.
			DetectorCollision.Instance.DrawRay(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);
			hits= DetectorCollision.Instance.DetectedCollision(transform.position,PlayerController.Instance.currentDirection == "right" ?Vector2.right:Vector2.left, skillAttackLength);
			
			// Enemies are hit only when the ray reports two or more colliders.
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
	
	public void StartLongAttack2(){

		isLongAttack = true;
	}
	
	public void FinishLongAttack2(){
		isLongAttack = false;
	}
	 
}
