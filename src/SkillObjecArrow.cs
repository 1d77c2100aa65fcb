/*
 * On entering an "Enemy"-tagged collider, spawns the sword skill effect, kills the enemy with
 * DieBySkill and plays the sword sound instead of a random hit sound.
 */
using UnityEngine;

public class SkillObjecArrow : SkillObject {
	
	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.tag == "Enemy") {
			SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeSwordSound();
		}
	}
}
