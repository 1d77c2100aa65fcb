using UnityEngine;

/// <summary>
/// Root of the hero's skills: its animator, the skill, and turning the hero.
/// </summary>
public abstract class AbstractSkill1 : MonoBehaviour {

	protected Animator animator;

	protected void Awake() {
		animator = GetComponent<Animator>();
	}

	public abstract void UseSkill();

	public virtual void TurnLeft() {
		PlayerController.Instance.ChangeDirection("left");
	}

	public virtual void TurnRight() {
		PlayerController.Instance.ChangeDirection("right");
	}

	/// <summary>
	/// Stops the coroutines of the hero's other components, so their timers can't cut this skill short.
	/// </summary>
	public void StopOtherSkillThread() {
		foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>()) {
			if (script != this) {
				script.StopAllCoroutines();
			}
		}
	}
}
