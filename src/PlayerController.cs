using UnityEngine;
using System.Collections;

/// <summary>
/// The hero: its facing, its skill flag, and whether an enemy's hit ends the run.
/// </summary>
public class PlayerController : MonoBehaviour {

	public static PlayerController Instance;
	public string currentDirection = "right";
	public bool isUsingSkill;
	public bool canGetHit = true;
	public bool isDie;
	private Animator animator;

	void Awake() {
		Instance = this;
		animator = GetComponent<Animator>();
	}

	public void ChangeDirection(string dir) {
		currentDirection = dir;
		// y 0 faces right, -180 faces left (a quaternion y of -1, as the rays' checks take it).
		transform.rotation = Quaternion.Euler(0f, dir == "right" ? 0f : -180f, 0f);
	}

	public void UseSkill() {
		isUsingSkill = true;
	}

	public void AutoReturn(float delay) {
		StartCoroutine(ReturnToIdle(delay));
	}

	IEnumerator ReturnToIdle(float delay) {
		yield return new WaitForSeconds(delay);
		animator.Play("Idle");
		isUsingSkill = false;
	}

	/// <summary>
	/// The hero can't be hit until ObitoTransform's DumbReturnIdleAfterSkillCenter.
	/// </summary>
	public void ObitoTangHinh() {
		canGetHit = false;
	}

	public void GetHit() {
		if (!canGetHit || isDie) {
			return;
		}
		isDie = true;
		// Started on the GameController, so a skill's StopOtherSkillThread can't stop it.
		GameController.Instance.StartCoroutine(GameController.Instance.GameOver());
	}
}
