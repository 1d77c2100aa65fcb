/*
 * A projectile that moves along its local x axis at moveSpeed every frame. It kills each enemy it
 * touches with DieBySkill and destroys itself once no camera renders it.
 */
using UnityEngine;

public class SkillObject : MonoBehaviour {

	public string direction;
	public float moveSpeed;

	void Update () {
		transform.Translate (new Vector2(moveSpeed * Time.deltaTime, 0f));
	}

	/// <summary>
	/// Only stores the string; Update moves along local x regardless of it.
	/// </summary>
	public void SetDirection(string direction){
		this.direction = direction;
	}

	void OnTriggerEnter2D(Collider2D other) {

		if (other.tag == "Enemy") {
			SpecialEffectsHelper.Instance.GenRandomSkillEffect(other.gameObject);
			other.gameObject.GetComponent<AbstractEnemyScript>().DieBySkill();
			SoundManager.Instance.MakeRandomHitSound();
		}
	}

	/// <summary>
	/// Unity calls this when no camera renders the object any longer, so off-screen projectiles are
	/// removed.
	/// </summary>
	void OnBecameInvisible() {
		Destroy(gameObject);
	}
	
}
