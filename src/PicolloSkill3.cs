/*
 * Holds only inspector fields: a name, a transform and a lighting object.
 */
using UnityEngine;

public class PicolloSkill3 : Skill1 {
	
	public string name;
	public Transform skillTransform;
	public GameObject lightingObject;

}
