/*
 * Keeps the last awakened instance statically; EnableSprite shows its sprite renderer again.
 */
using UnityEngine;

public class BlinkScript : MonoBehaviour {

	public static BlinkScript instance;

	void Awake() {
		instance = this;
	}

	public void EnableSprite() {
		GetComponent<SpriteRenderer>().enabled = true;
	}
}
