/*
 * Tracks one game's score, time left, coins earned and prizes collected; ResetGame clears them
 * when HoopMachine.StartGame runs. While the machine is started, Update counts the time down and
 * shows it rounded up. At zero it starts the bonus round, and the clock stays frozen while that
 * round is activated. Once BonusManager reports it has finished, Update clears that flag and ends
 * the game through the machine.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the game's score, time, and the coins and prizes won; when the time runs out the bonus
/// round starts, and when it has finished the game is over.
/// </summary>
public class HoopGameManager : MonoBehaviour
{
    public HoopMachine machine;
    public BallManager ballManager;
    public BonusManager bonusManager;
    public LevelData levelData;
    public Text scoreText;
    public Text timerText;

    public float roundTime = 60f;
    /// <summary>Seconds a time ball adds when it scores.</summary>
    public float timeBallSeconds = 5f;

    private int _score;
    private float _timeLeft;
    private int _coinsEarned;
    private int _prizesCollected;

    public int Score { get { return _score; } }
    public float TimeLeft { get { return _timeLeft; } }
    public int CoinsEarned { get { return _coinsEarned; } }
    public int PrizesCollected { get { return _prizesCollected; } }

    public LevelData GetCurrentLevelData
    {
        get { return levelData; }
    }

    public void ResetGame()
    {
        _score = 0;
        _timeLeft = roundTime;
        _coinsEarned = 0;
        _prizesCollected = 0;
        scoreText.text = "0";
    }

    public void AddScore(int score)
    {
        _score += score;
        scoreText.text = _score.ToString();
    }

    public void AddTime()
    {
        // The time has no cap, so time balls can lift it above roundTime.
        _timeLeft += timeBallSeconds;
    }

    public void CollectPrize()
    {
        _prizesCollected++;
    }

    public void EarnCoin(int coins)
    {
        _coinsEarned += coins;
    }

    void Update()
    {
        if (!machine.IsStarted)
            return;

        // This is checked before IsActivated, so a finished bonus round ends the game either way.
        // Clearing the flag keeps it from ending the next game at once.
        if (bonusManager.HasFinished)
        {
            bonusManager.HasFinished = false;
            machine.GameOver();
            return;
        }

        if (bonusManager.IsActivated)
            return;

        _timeLeft -= Time.deltaTime;
        if (_timeLeft <= 0)
        {
            _timeLeft = 0;
            StartBonusRound();
            return;
        }
        // Example: 4.2 s left shows 5. On the frame the time reaches zero the text is not updated.
        timerText.text = Mathf.CeilToInt(_timeLeft).ToString();
    }

    void StartBonusRound()
    {
        ballManager.DestroyBalls();
        bonusManager.ActivateBonusRound();
        bonusManager.IsStarted = true;
        // This is read after DestroyBalls has run. ResumeGame uses the same count when the bonus
        // round is under way.
        ballManager.InstantiateBalls(ballManager.CountBeforeDestroyed);
    }
}
