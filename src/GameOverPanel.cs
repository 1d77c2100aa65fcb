using UnityEngine;

/// <summary>
/// The game over panel; the back key quits through it.
/// </summary>
public class GameOverPanel : MonoBehaviour {

	public static void Quit() {
		GameController.Instance.Quit();
	}
}
