using UnityEngine;

/// <summary>
/// What every skill that hits calls on an enemy.
/// </summary>
public abstract class AbstractEnemyScript : MonoBehaviour {

	public abstract void Die(int damage);

	/// <summary>
	/// One point of damage.
	/// </summary>
	public void Die() {
		Die(1);
	}

	/// <summary>
	/// Kills at once.
	/// </summary>
	public abstract void DieBySkill();
}
