/*
 * Drives a play session's reactions to state changes and its coin tally. Awake subscribes
 * ProcessWhenGameStateChange to the shared GameStateManager and forces Playing, so every change
 * made by Pause, Resume or the GameOver coroutine lands in that one handler, which shows panels,
 * toggles the AdMob banner and sets Time.timeScale. Coins earned in the run build up in
 * currentCoin and reach DataScript only through Quit or AddCoinWhenReplay.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour
{
    public float delayGameOver;
    public GameObject gameOverPanel;
    public GameObject pausePanel;
    public GameStateManager GSM;
    public static GameController Instance;
    public GameObject UICoin;
    public int currentCoin;

    public GameObject rewardVideoBtn;
    public GameObject rewardVideoPanel;

    public bool isTestMode;

    void Awake()
    {
        Instance = this;
        GSM = GameStateManager.Instance();
        GSM.OnStateChange += ProcessWhenGameStateChange;
        // Setting Playing here also runs the handler, which puts Time.timeScale back to 1 after a
        // scene reload from a paused or game-over state, where it was left at 0.
        GSM.SetGameState(GameState.Playing);
        currentCoin = 0;
    }

    void Start()
    {
        AdmobManager.Instance.HideBanner();
    }

    void ProcessWhenGameStateChange()
    {
        Debug.Log("Gamestate change from " + GSM.lastGameState + " to " + GSM.gameState);
        GameState lastState = GSM.lastGameState;
        GameState currentState = GSM.gameState;
        switch (currentState)
        {
            case GameState.GameOver:
                if (gameOverPanel == null)
                {
                    Debug.Log("Game over panel Null???");
                }
                else
                {
                    if (UICoin != null)
                    {
                        UICoin.SetActive(false);
                    }
                    AdmobManager.Instance.ShowBanner();
                    AdmobManager.Instance.CheckTimeToShowFullBanner();
                    Time.timeScale = 0.0f;
                    // The score is saved and checked for a high score before ResetScore runs.
                    DataScript.Instance.SaveScore();
                    DataScript.Instance.SetHighScore();
                    DataScript.Instance.ResetScore();
                    gameOverPanel.SetActive(true);
                    // show reward video btn
                    if (!isTestMode && AdmobManager.Instance.HasLoadVideo() && AdmobManager.Instance.CheckTimeToShowRewardButton())
                    {
                        rewardVideoBtn.SetActive(true);
                    }
                }
                break;
            case GameState.Paused:
                if (pausePanel == null)
                {
                    Debug.Log("Pause panel null roi ??");
                }
                else
                {
                    pausePanel.SetActive(true);
                    AdmobManager.Instance.ShowBanner();
                    Time.timeScale = 0;
                }
                break;
            case GameState.Playing:
                Time.timeScale = 1.0f;
                // Panel and banner are hidden only when coming back from Paused; entering Playing
                // from GameOver, or from Playing itself, just unfreezes time.
                if (lastState == GameState.Paused)
                {
                    if (pausePanel != null)
                    {
                        pausePanel.SetActive(false);
                    }
                    AdmobManager.Instance.HideBanner();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Must be started with StartCoroutine; WaitForSeconds uses scaled time, so the delay stalls
    /// while Time.timeScale is 0.
    /// </summary>
    public IEnumerator GameOver()
    {
        yield return new WaitForSeconds(delayGameOver);
        GSM.SetGameState(GameState.GameOver);
    }

    public void Pause()
    {
        GSM.SetGameState(GameState.Paused);
    }

    public void Resume()
    {
        GSM.SetGameState(GameState.Playing);
    }

    public void Quit()
    {
        if (!AdmobManager.Instance.rewardBasedVideo.IsLoaded())
        {
            AdmobManager.Instance.RequestRewardBasedVideo();
        }
        // Skipped after game over because the GameOver branch of the handler has already run this
        // check.
        if (GSM.gameState != GameState.GameOver)
        {
            AdmobManager.Instance.CheckTimeToShowFullBanner();
        }
        AdmobManager.Instance.ShowBanner();
        DataScript.Instance.AddCoin(currentCoin);
        // Coins are committed before scene 0 loads, since a new GameController's Awake starts
        // currentCoin at 0.
        Application.LoadLevel(0);
    }

    public void AddCoinWhenKillEnemy(int num)
    {
        // Scaled by DataScript's multiplier, e.g. num 2 with mulCoin 3 adds 6, and then the coin
        // label is refreshed.
        currentCoin += num * DataScript.Instance.mulCoin;
        UI_Coin.instance.UpdateCoin();
    }

    public void RewardVideoBtnClick()
    {
        rewardVideoBtn.SetActive(false);
        rewardVideoPanel.SetActive(true);
    }

    public void ClickYes()
    {
        rewardVideoPanel.SetActive(false);
        // The mode is set before ShowRewardVideo so it is already in place when the video starts.
        AdmobManager.Instance.currentRewardVideoMode = AdmobManager.Instance.MODE_DOUBLE_COIN;
        AdmobManager.Instance.ShowRewardVideo();
    }

    public void ClickNo()
    {
        rewardVideoPanel.SetActive(false);
    }

    public void AddCoinWhenReplay()
    {
        DataScript.Instance.AddCoin(currentCoin);
    }
}
