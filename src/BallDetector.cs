/*
 * Scores balls passing through the hoop trigger: each ball adds its score by type, marks itself
 * shot, plays the net animation and sound, and counts toward a streak. Five consecutive scores
 * switch on the fire lights; BreakStreak, called when a ball is despawned unscored, resets the
 * count.
 */
using UnityEngine;
using UnityEngine.Events;

public class BallDetector : MonoBehaviour
{
    public HoopGameManager gameManager;
    public BonusManager bonusManager;
    public BallManager ballManager;
    public LightManager lightManager;
    public Animator netAnim;

    private int _ballOnStreak;
    private bool _comboStreak;

	public void BreakStreak()
    {
        _comboStreak = false;
        _ballOnStreak = 0;
        lightManager.SetOff();
    }

    public void ActivateStreak()
    {
        _comboStreak = true;
        lightManager.SetToOnFire();
    }

    public bool IsComboStreak
    {
        get { return _comboStreak; }
    }

    private void Start()
    {
        _ballOnStreak = 0;
        _comboStreak = false;
    }

    public void OnTriggerEnter(Collider hit)
    {
        // Assumes every collider entering the trigger carries a Ball component.
        switch (hit.GetComponent<Ball>().BallType)
        {
            case BallType.Regular:
                gameManager.AddScore(hit.GetComponent<Ball>().Score);
                break;
            case BallType.Time:
                gameManager.AddScore(hit.GetComponent<Ball>().Score);
                gameManager.AddTime();
                break;
            case BallType.Prize:
                bonusManager.GivePrize();

                Grid.soundManager.PlaySFX("hh_score1", 1);

                // A prize ball marks all remaining balls thrown, so BallManager's counts of
                // unthrown balls skip them.
                foreach (Ball b in ballManager.balls)
                {
                    if(b.IsThrown != true)
                    {
                        b.IsThrown = true;
                    }
                }
                break;
        }

        hit.GetComponent<Ball>().DidShoot = true;
        
        netAnim.SetTrigger("shoot");

        _ballOnStreak++;

        // Every score from the fifth onward calls ActivateStreak again; only BreakStreak resets
        // the count.
        if (_ballOnStreak >= 5)
        {
            ActivateStreak();
        }

        Grid.soundManager.PlaySFX("hh_ball_goes_in", 1);
        AccountManager.Instance.SaveData.IncrementStat("HH_Balls_Shot", 1);
        Grid.achievementReporter.CheckStat("HH_Balls_Shot");
	}
}
