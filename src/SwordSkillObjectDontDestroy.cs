/*
 * Variant of SkillObjectDontDestroy whose ray sweep and contact kill play the sword sound instead
 * of a random hit sound. Its sweep draws no debug ray.
 */
using UnityEngine;

public class SwordSkillObjectDontDestroy : SkillObjectDontDestroy {

	void Update () {
		if(isAttacking){
			// Same ray as the base: from rayOrigional, rayLength long, toward the side
			// GetRayDirection picks from the y angle.
			hits= Physics2D.RaycastAll(rayOrigional.position,GetRayDirection(),rayLength);
			
			// Enemies are hit only when two or more colliders are reported.
			if(hits.Length > 1){
				foreach(RaycastHit2D hit in hits)
				{
					if (hit.collider.tag == "Enemy") {
						SoundManager.Instance.MakeSwordSound();
						SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);
						hit.collider.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
					}
				}
				
			}
		}

	}

	void OnTriggerEnter2D(Collider2D other) {
		// Contact kills still depend on canCastByBox, as in the base class.
		if (other.tag == "Enemy" && canCastByBox) {
			other.gameObject.GetComponent<AbstractEnemyScript> ().DieBySkill (); 
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
			SoundManager.Instance.MakeSwordSound();
		}
	}
}
