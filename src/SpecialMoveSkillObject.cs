/*
 * SetMoveSpeed replaces the inherited xSpeed and ySpeed with the preset new speeds.
 */
using UnityEngine;

public class SpecialMoveSkillObject : MoveableSkillObject {

	public float newMoveSpeedX;
	public float newMoveSpeedY;
	
	public void SetMoveSpeed(){
		xSpeed = newMoveSpeedX;
		ySpeed = newMoveSpeedY;
	}
}
