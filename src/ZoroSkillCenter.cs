/*
 * Drives rig2D vertically: Space or Jump adds an upward yForce, StopInAir makes the body kinematic
 * so gravity and forces stop acting on it, and FallDown hands it back to physics.
 */
using UnityEngine;

public class ZoroSkillCenter : SkillCenter {

	public float yForce;
	public Rigidbody2D rig2D;

	// Update is called once per frame
	void Update () {
	
	
		if(Input.GetKeyDown(KeyCode.Space)){
			rig2D.AddForce(new Vector2(0,yForce));

		}

	}

	public void StopInAir(){
		rig2D.isKinematic=true;
	}

	public void FallDown(){
		rig2D.isKinematic=false;
	}

	public void Jump(){
		rig2D.AddForce(new Vector2(0,yForce));

	}
}
