/*
 * Places the susanoo object at the left or right point by the player's facing, rotating it 180
 * degrees about y for "left" and 0 otherwise, then activates it.
 */
using UnityEngine;

public class SasukeSusanoo : Skill1 {
	public string name;
	public GameObject susanoo;
	public Transform pointLeft;
	public Transform pointRight;
	

		
	public void Gensusanoo(){
		if (PlayerController.Instance.currentDirection == "left") {
			susanoo.transform.position = pointLeft.position;
			susanoo.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		} else {
			susanoo.transform.position = pointRight.position;
			susanoo.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
		}
		susanoo.SetActive (true);
	}
}
