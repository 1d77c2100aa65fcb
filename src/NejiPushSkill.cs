/*
 * Copies pointRight's position and rotation onto the pre-placed fireball and activates it,
 * whatever way the player faces.
 */
using UnityEngine;

public class NejiPushSkill : Skill1 {

	public GameObject fireBallObject;
	public Transform pointRight;
	
	public void GenSkillEffect(){
		fireBallObject.transform.position = pointRight.position;
		fireBallObject.transform.rotation = pointRight.rotation;
		fireBallObject.SetActive (true);
	}
		
}
