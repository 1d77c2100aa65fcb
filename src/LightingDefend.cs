/*
 * Moves the lighting object to skillTransform and turns it to the player's facing: 180 degrees
 * about y for "left", 0 for any other value. Then it activates the object and plays the lighting
 * sound.
 */
using UnityEngine;

public class LightingDefend : SkillCenter {

	public string name;
	public GameObject lighting;
	public Transform skillTransform;
	public SkillCenterButton centerBtn;

	public void SumonLighting(){
		lighting.transform.position = skillTransform.position;
		if (PlayerController.Instance.currentDirection == "left") {
			lighting.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		} else {
			lighting.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		lighting.SetActive (true);
		SoundManager.Instance.MakeLightingSound ();	
	}
}
