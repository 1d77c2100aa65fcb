/*
 * Moves the effect object to skillTransform's position, keeping its rotation, and then activates
 * it.
 */
using UnityEngine;


public class IchigoSkillCenter : SkillCenter {

	public GameObject effect;
	public Transform skillTransform;

	public void SumonEffect(){
		effect.transform.position = skillTransform.position;
		effect.SetActive (true);
	}
}
