using UnityEngine;

/*
 * class MyUtils, inherit MonoBehaviour
 */
public class MyUtils : MonoBehaviour {

	/*
	 * function Update
	 * Call per frame update
	 * Return null
	 */
	void Update () {
		// Reload this level if key R is input
		if(Input.GetKeyDown(KeyCode.R))
		{
			// Reloads the scene currently loaded, resetting the level.
			Application.LoadLevel(Application.loadedLevel);
		}
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape acts as a back key: it pauses, resumes, or quits depending on the shared game
            // state.
            switch (GameController.Instance.GSM.gameState)
            {
                case GameState.Playing:
                    GameController.Instance.Pause();
                    break;
                case GameState.Paused:
                    GameController.Instance.Resume();
                    break;
                case GameState.GameOver:
                    GameOverPanel.Quit();
                    break;
                default:
                    break;
            }
        }
	}

}
