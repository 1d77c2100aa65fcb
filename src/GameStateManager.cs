/*
 * Holds one game state shared across scenes in a static, lazily created instance, and raises
 * OnStateChange after each SetGameState.
 */
using UnityEngine;

public enum GameState { Playing, Paused, GameOver }
public delegate void OnStateChangeHandler();

/*
 * class GameStateManager
 */
public class GameStateManager
{
    // protected constructor to restrict instantiation by others
    protected GameStateManager() { }

    // class properties ///////////////////////////////////////////
    private static GameStateManager _instance = null;

    // class public events ////////////////////////////////////////
    public event OnStateChangeHandler OnStateChange;

    // instance properties ////////////////////////////////////////
    public GameState gameState { get; private set; }
    public GameState lastGameState { get; private set; }

    public static GameStateManager Instance()
    {
        if (_instance == null)
        {
            _instance = new GameStateManager();
        }
        return _instance;
    }

    public void SetGameState(GameState newGameState)
    {
        // The previous value is recorded before it is overwritten, and the event fires even when
        // the state does not change, so handlers can see equal old and new states.
        lastGameState = gameState;
        gameState = newGameState;
        if (OnStateChange != null) OnStateChange();
    }
}
