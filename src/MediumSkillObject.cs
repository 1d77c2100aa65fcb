/*
 * Contact handler for a reusable object. It kills enemies with Die(2), spawns a random effect and
 * plays a hit sound, and unlike the base handler it never checks canCastByBox.
 */
using UnityEngine;


public class MediumSkillObject : SkillObjectDontDestroy {

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.tag == "Enemy") {
			other.gameObject.GetComponent<AbstractEnemyScript>().Die(2);
			SpecialEffectsHelper.Instance.GenRandomEffect(other.gameObject);
			SoundManager.Instance.MakeRandomHitSound();
		}
	}

}
