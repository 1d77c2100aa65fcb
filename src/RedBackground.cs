using UnityEngine;

/*
 * class RedBackground, inherit MonoBehaviour
 */
public class RedBackground : MonoBehaviour {

	private float startAlpha;
	private SpriteRenderer sprite;

	/*
	 * function Start
	 * Call when game start
	 * Return null
	 */
	void Start () {
		sprite = GetComponent<SpriteRenderer>();
		// Start must have run before OnDisable, or sprite is still null.
		startAlpha = sprite.color.a;
    }

	/*
	 * function OnDisable
	 * Call when this object is disabled
	 * Return null
	 */
	void OnDisable()
	{
		// Color takes values from 0 to 1, so 255 gives full white; only alpha is restored from
		// Start.
		sprite.color = new Color(255, 255, 255, startAlpha);
	}

}
