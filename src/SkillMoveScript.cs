/*
 * Slides the object along its local x at skillMoveSpeed units per second from StartMove until
 * FinishMove.
 */
using UnityEngine;

public class SkillMoveScript : MonoBehaviour {

	public bool isMoving=false;
	public float skillMoveSpeed;

	// Update is called once per frame
	void Update () {

		if(isMoving){
			transform.Translate(new Vector2(skillMoveSpeed*Time.deltaTime,0));
		}
	
	}

	public  void StartMove(){
		isMoving = true;
	}

	public void FinishMove(){
		isMoving = false;
	}
}
