/*
 * ChangeToLoop plays the loop state and, skillTime seconds later, plays the end state and clears
 * isLooping. While isLooping is set, a left click turns the player toward the half of the screen
 * that was clicked.
 */
using UnityEngine;
using System.Collections;

public class LoopSkillCenter : MonoBehaviour{
	public float skillTime;
	public bool isLooping=false;
	public string loop_state_name;
	public string end_state_name;
	public Animator animator;


	// Use this for initialization
	void Start () {
		animator=GetComponent<Animator>();
	
	}
	
	// Update is called once per frame
	void Update () {

		if (isLooping && Input.GetMouseButtonDown(0)) {
			// Integer division: at 1920×1080 a click must be above y 216, and a click at exactly x
			// 960 turns neither way.
			if (Input.mousePosition.y > Screen.height / 5 && GameStateManager.Instance().gameState!=GameState.Paused) {
				if (Input.mousePosition.x > Screen.width / 2) {
					TurnRight ();
				}
				if (Input.mousePosition.x < Screen.width / 2) {
					TurnLeft ();
				}
			}
		
		}
	
	}

	public void ChangeToLoop(){
		animator.Play (loop_state_name);
		StartCoroutine(FinishSkill());
	}

	IEnumerator FinishSkill(){
		yield return new WaitForSeconds(skillTime);
		animator.Play (end_state_name);
		isLooping = false;
	}

	public void TurnRight(){
		PlayerController.Instance.ChangeDirection ("right");
	}

	public void TurnLeft(){
		PlayerController.Instance.ChangeDirection ("left");
	}
}
