/*
 * On touching an "Enemy"-tagged collider, spawns a random skill effect, kills the enemy with
 * DieBySkill and plays the sword sound.
 */
using UnityEngine;

public class SWordSkillObject : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.tag == "Enemy") {
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeSwordSound();
		}
	}
}
