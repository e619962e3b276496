/*
 * Plays the hoop game through flick, wait, pause and stop commands, then checks ball spawning,
 * scoring, the streak fire, time balls, the bonus round's prize draw and payout, and the shot
 * physics. The manager properties look up their objects by name on each use, so they always reach
 * the scene the current test loaded. StartBonusRound shortens the round so that a short wait
 * reaches the bonus round with its three prize balls.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class HoopGameTest : GameTest
{
    /// <summary>
    /// A flick straight up the screen goes through the hoop. Miss flicks up and to the right and
    /// never scores.
    /// </summary>
    const string Basket = "flick 540 360 540 900";
    const string Miss = "flick 540 360 900 500";

    HoopGameManager game => Find<HoopGameManager>("GameManager");
    BallManager balls => Find<BallManager>("BallManager");
    BonusManager bonus => Find<BonusManager>("BonusManager");
    BallDetector detector => Find<BallDetector>("Hoop");

    void StartBonusRound()
    {
        // One second of round time lets "wait 2" run past the round and into the bonus round.
        game.roundTime = 1;
        Run("start", "wait 2");
        Assert.True(bonus.IsActivated);
        Assert.Equal(new[] { BallType.Prize, BallType.Prize, BallType.Prize }, balls.balls.Select(b => b.BallType));
    }

    [Fact]
    public void RoundSpawnsBallsScoresBasketsAndReplacesEveryBall()
    {
        // Balls arrive one at a time: one at once, two after 0.55 seconds, and a full table of
        // five by 2.55 seconds.
        Run("start", "wait 0.1");
        Assert.Single(balls.balls);
        Run("wait 0.45");
        Assert.Equal(2, balls.balls.Count);
        Run("wait 2");
        Assert.Equal(5, balls.balls.Count);

        // A basket scores 2 and its ball is replaced, so five unthrown balls remain. A miss is
        // replaced too, scores nothing and resets the private streak count to 0.
        Assert.Contains("through the hoop", Run(Basket));
        Assert.Equal(2, game.Score);
        Assert.Equal(5, balls.balls.Count(b => !b.IsThrown));

        Assert.DoesNotContain("through the hoop", Run(Miss));
        Assert.Equal(2, game.Score);
        Assert.Equal(5, balls.balls.Count(b => !b.IsThrown));
        Assert.Equal(0, Scene.Get(detector, "_ballOnStreak"));
    }

    [Fact]
    public void FiveBasketsLightTheFireAndAMissPutsItOut()
    {
        // Four baskets in a row are not enough. The fifth sets the combo streak and turns on every
        // fire light, and a single miss turns them all off.
        Run("start", "wait 3", Basket, Basket, Basket, Basket);
        Assert.False(detector.IsComboStreak);
        Run(Basket);
        Assert.True(detector.IsComboStreak);
        Assert.All(detector.lightManager.fireLights, l => Assert.True(l.activeSelf));

        Run(Miss);
        Assert.All(detector.lightManager.fireLights, l => Assert.False(l.activeSelf));
    }

    [Fact]
    public void TimeBallsAddTimeAndTheShortfallComesBackAsTimeBalls()
    {
        // Asking for 7 time balls turns the five on the table into time balls and leaves 2 still
        // to spawn. Each shot ball is then replaced by a time ball, lowering the count.
        Run("start", "wait 3", "click BallManager SpawnTimeBall 7");
        Assert.All(balls.balls, b => Assert.Equal(BallType.Time, b.BallType));
        Assert.Equal(2, balls.remainToSpawn);

        float before = game.TimeLeft;
        Run(Basket);
        Assert.True(game.TimeLeft > before, "a time ball adds more seconds than its flight takes");
        Assert.Equal(new[] { BallType.Time, BallType.Time, BallType.Time, BallType.Time, BallType.Time }, balls.balls.Select(b => b.BallType));
        Assert.Equal(1, balls.remainToSpawn);
    }

    [Fact]
    public void BonusRoundPrizeCoinsFlyToTheCounterThenTheGameIsOver()
    {
        // With single coins and toys at zero chance, every draw is a coin bundle, which pays 50
        // coins and bursts 50 particles.
        game.levelData.singleCoinChance = game.levelData.prizeChance = 0;
        StartBonusRound();
        Run(Basket);
        Assert.Equal(50, AccountManager.Instance.SaveData.Coins);
        Assert.Equal(50, PACurrencySpawner.Instance.GetComponentInChildren<CurrencyBurst>().particles.Count);
        Assert.All(balls.balls, b => Assert.True(b.IsThrown));

        // The round keeps running until the prize duration has passed since the basket. It then
        // ends with the bonus off and the table cleared.
        Run("wait " + (bonus.prizeDuration - 3));
        Assert.True(game.machine.IsStarted);
        Run("wait 3");
        Assert.False(game.machine.IsStarted);
        Assert.False(bonus.IsActivated);
        Assert.Empty(balls.balls);
    }

    [Fact]
    public void BonusRoundEndsWhenItsBallsRunOut()
    {
        StartBonusRound();
        // Three misses use up the three prize balls, and the round ends within 0.1 seconds.
        Run(Miss, Miss, Miss, "wait 0.1");
        Assert.False(game.machine.IsStarted);
    }

    [Fact]
    public void PauseInTheBonusRoundKeepsTheUnthrownBallsAndAPauseDuringThePrizeEndsTheRound()
    {
        StartBonusRound();
        // Pausing clears the table, and resuming brings back the two unthrown prize balls.
        Run(Miss, "pause");
        Assert.Empty(balls.balls);
        Run("resume", "wait 1");
        Assert.Equal(2, balls.balls.Count);

        Run(Basket);
        Assert.True((bool)Scene.Get(bonus, "_isShowing"));
        // Pausing while the prize shows stops both the prize and the bonus round, and the round
        // has ended once play resumes.
        Run("pause");
        Assert.False((bool)Scene.Get(bonus, "_isShowing"));
        Assert.False(bonus.IsActivated);
        Run("resume", "wait 0.1");
        Assert.False(game.machine.IsStarted);
        Assert.Empty(balls.balls);
    }

    [Fact]
    public void PauseStopAndGameOverClearTheTableAndBasketsCountTowardsAchievements()
    {
        Run("start", "wait 3", "pause");
        Assert.Empty(balls.balls);
        Run("resume", "wait 3");
        Assert.Equal(5, balls.balls.Count);
        // The first basket reports its achievement and the second does not, but both count in the
        // shot stat.
        Assert.Contains("achievement reported: first_basket", Run(Basket));
        Assert.DoesNotContain("achievement", Run(Basket));
        Assert.Equal(2, AccountManager.Instance.SaveData.GetStat("HH_Balls_Shot"));
        Run("stop");
        Assert.Empty(balls.balls);

        // Sixty-one seconds of play reach the bonus round, which reports its achievement and is
        // counted once.
        Assert.Contains("achievement reported: first_bonus_round", Run("start", "wait 61"));
        Assert.Equal(1, AccountManager.Instance.SaveData.GetStat("Bonus_Round_Played"));
        game.machine.GameOver();
        Assert.Empty(balls.balls);
    }

    [Fact]
    public void PrizesAreDrawnByTheLevelsChancesAndAnOwnedToyPaysTheDuplicateReward()
    {
        // The private list is read before the draws, so the checks after the loop rely on
        // GivePrize adding to this same list.
        var drawn = (List<PrizeItem>)Scene.Get(bonus, "activePrizes");
        // Each row puts all the chance on one outcome, in the order single coin, coin bundle, toy,
        // so each of the three draws is known.
        var chances = new[] { new[] { 1f, 0, 0 }, new[] { 0, 1f, 0 }, new[] { 0, 0, 1f } };
        foreach (float[] c in chances)
        {
            game.levelData.singleCoinChance = c[0];
            game.levelData.coinBundleChance = c[1];
            game.levelData.prizeChance = c[2];
            bonus.GivePrize();
        }
        Assert.Equal("Coin", drawn[0].key);
        Assert.Equal("CoinStack", drawn[1].key);
        Assert.True(drawn[2].isPrize);

        PrizeItem toy = drawn[2];
        // Showing a toy the first time only marks it collected. Showing it again after StopPrize
        // pays the duplicate reward in coins.
        bonus.ShowPrize(toy);
        Assert.True(AccountManager.Instance.SaveData.HasCollectedPrize(toy.key));
        Assert.Equal(0, AccountManager.Instance.SaveData.Coins);
        bonus.StopPrize();
        bonus.ShowPrize(toy);
        Assert.Equal(Grid.rewardsManager.duplicatePrizeReward, AccountManager.Instance.SaveData.Coins);
    }

    [Fact]
    public void ShotVelocityReachesTheTargetAndTheFlickTargetStaysWithinTheLimits()
    {
        Run("start", "wait 0.1");
        Ball ball = balls.balls[0];
        Vector3 start = ball.transform.position, target = new Vector3(1, 3, 15);
        // 12 is the height the ball climbs above its start. Flight time is the rise to that peak,
        // sqrt(-2h/g), plus the fall from the peak to the target's height. With g = -9.81 the rise
        // alone takes about 1.56 seconds.
        ball.ShootBall(target, 12);
        Vector3 v = ball.GetComponent<Rigidbody>().velocity;
        float g = Physics.gravity.y;
        float t = Mathf.Sqrt(-2 * 12 / g) + Mathf.Sqrt(2 * (target.y - start.y - 12) / g);
        Vector3 landing = start + v * t + Physics.gravity * (t * t / 2);
        // A squared distance under 1e-4 means the ball lands within 0.01 of the target.
        Assert.True((landing - target).sqrMagnitude < 1e-4f, "lands at " + landing);

        var flick = new FlickData(ball, start, 0);
        // A mostly sideways flick to the left pushes the target past the left limit, so x is held
        // at -2. A straight-up flick keeps the start's x.
        flick.SetEndData(start + new Vector3(-1, 0.1f, 0), 0.1f);
        flick.SetTargetPosition(target, new Vector3(-2, 3, 15), new Vector3(2, 3, 15));
        Assert.Equal(-2, flick.targetYZ.x);
        flick.SetEndData(start + new Vector3(0, 1, 0), 0.1f);
        flick.SetTargetPosition(target, new Vector3(-2, 3, 15), new Vector3(2, 3, 15));
        Assert.Equal(start.x, flick.targetYZ.x);
    }
}
