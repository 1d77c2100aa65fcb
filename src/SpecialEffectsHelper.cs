/*
 * Each method picks one prefab from its array and instantiates it at the target's position with no
 * rotation; callers reach it through the static Instance set in Awake.
 */
using UnityEngine;

/// <summary>
/// Makes a copy of a random effect prefab where a hit lands.
/// </summary>
public class SpecialEffectsHelper : MonoBehaviour {

	public static SpecialEffectsHelper Instance;
	public GameObject[] effects;
	public GameObject[] skillEffects;
	public GameObject[] swordEffects;

	void Awake() {
		Instance = this;
	}

	public void GenRandomEffect(GameObject target) {
		// The integer Random.Range excludes its max, so a length of 3 picks index 0, 1 or 2.
		Instantiate(effects[Random.Range(0, effects.Length)], target.transform.position, Quaternion.identity);
	}

	public void GenRandomSkillEffect(GameObject target) {
		Instantiate(skillEffects[Random.Range(0, skillEffects.Length)], target.transform.position, Quaternion.identity);
	}

	public void GenSwordSkillEffect(GameObject target) {
		Instantiate(swordEffects[Random.Range(0, swordEffects.Length)], target.transform.position, Quaternion.identity);
	}
}
