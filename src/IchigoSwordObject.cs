/*
 * On touching an "Enemy"-tagged collider, spawns a sword effect on it, kills it with DieBySkill
 * and plays the sword sound. Other colliders are ignored.
 */
using UnityEngine;

public class IchigoSwordObject : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {

		if (other.tag == "Enemy") {
			SpecialEffectsHelper.Instance.GenSwordSkillEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeSwordSound();
		}
	}
}
