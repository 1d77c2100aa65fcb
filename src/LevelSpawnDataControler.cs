using UnityEngine;

/// <summary>
/// One wave: its level and its size, and the draws that pick a type from a packed value.
/// </summary>
public class LevelSpawnDataControler {

	public int numLevel;
	public int numEnemyInLevel;

	public LevelSpawnDataControler(int numLevel, int numEnemyInLevel) {
		this.numLevel = numLevel;
		this.numEnemyInLevel = numEnemyInLevel;
	}

	/// <summary>
	/// b with chance numB / numEnemy, else a.
	/// </summary>
	public int GetRandomTypeInTwo(int a, int b, int numEnemy, int numB) {
		if (Random.Range(0, numEnemy) < numB) {
			return b;
		}
		return a;
	}

	/// <summary>
	/// b with chance numB / numEnemy, c with chance numC / numEnemy, else a.
	/// </summary>
	public int GetRandomTypeInThree(int a, int b, int c, int numEnemy, int numB, int numC) {
		int r = Random.Range(0, numEnemy);
		if (r < numB) {
			return b;
		}
		if (r < numB + numC) {
			return c;
		}
		return a;
	}
}
