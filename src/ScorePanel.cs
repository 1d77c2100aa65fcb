using UnityEngine;
using UnityEngine.UI;

/*
 * class ScorePanel, inherit MonoBehaviour
 */
public class ScorePanel : MonoBehaviour
{
    // Singleton
    public static ScorePanel instance;

    // highScore panel
    public Text scoreTxt;

    /*
	 * function Awake
	 * Call when game start, UNITY recommend Awake function to initialize
	 * Return null
	 */
    void Awake()
    {
        instance = this;
    }
    
    /*
     * function SetScore
     * @param score, current score
     * Return null
     */
    public void SetScore(int score)
    {
        // The int is turned into text by joining it with an empty string.
        scoreTxt.text = score + "";
    }
}
