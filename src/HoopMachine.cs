using System;
using UnityEngine;

/// <summary>
/// Starts, pauses, resumes, stops and ends a game of the hoop machine.
/// </summary>
public class HoopMachine : MonoBehaviour
{
    public HoopGameManager gameManager;
    public BallManager ballManager;
    public BonusManager bonusManager;

    /// <summary>Balls on the table at the start of a round.</summary>
    public int ballCount = 5;

    private bool _isStarted;

    public event Action OnPauseGame;
    public event Action OnStopGame;
    public event Action OnGameOver;

    public bool IsStarted
    {
        get { return _isStarted; }
    }

    public void StartGame()
    {
        gameManager.ResetGame();
        _isStarted = true;
        ballManager.InstantiateBalls(ballCount);
    }

    public void PauseGame()
    {
        _isStarted = false;
        if (OnPauseGame != null)
            OnPauseGame();
    }

    public void ResumeGame()
    {
        _isStarted = true;
        // The bonus round goes on with the balls that were left unthrown at the pause.
        ballManager.InstantiateBalls(bonusManager.IsStarted ? ballManager.CountBeforeDestroyed : ballCount);
    }

    public void StopGame()
    {
        _isStarted = false;
        if (OnStopGame != null)
            OnStopGame();
    }

    public void GameOver()
    {
        _isStarted = false;
        if (OnGameOver != null)
            OnGameOver();
    }
}
