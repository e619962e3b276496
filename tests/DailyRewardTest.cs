/*
 * Tests of the daily reward screen: each drives the scene with Run commands, then checks the
 * reward modal, the cells' animator states and obtained marks, and the coins and reward day in the
 * save data.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DailyRewardTest : GameTest
{
    DailyRewardModal daily => Find<DailyRewardModal>("DailyRewardModal");
    RewardModal reward => Find<RewardModal>("RewardModal");

    [Fact]
    public void TodaysRewardIsClaimedOnceADay()
    {
        Run("click DailyRewardGroup Show", "wait 2");
        Assert.True(IsOpen("DailyRewardModal"));
        Assert.Equal("Show", daily.CellItemForDay(1).GetComponent<Animator>().state);
        Assert.True(IsOpen("RewardModal"));
        // Day one with no saved progress offers 10 coins, and the ad button stays shown until the
        // ad is watched.
        Assert.Equal("10", reward.coinsText.text);
        Assert.True(reward.watchAdButton.activeSelf);

        Run("click RewardModal Confirm", "wait 0.2");
        Assert.Equal(10, AccountManager.Instance.SaveData.Coins);
        Assert.Equal(1, AccountManager.Instance.SaveData.RewardDay);
        Assert.False(IsOpen("RewardModal"));
        Assert.False(Find<DailyRewardModalGroup>("DailyRewardGroup").gameObject.activeSelf);

        // Opening again the same day still shows day one's cell but raises no reward modal, so the
        // coins are not paid twice.
        Run("click DailyRewardGroup Show", "wait 2");
        Assert.Equal("Show", daily.CellItemForDay(1).GetComponent<Animator>().state);
        Assert.False(IsOpen("RewardModal"));
    }

    [Fact]
    public void WatchingTheAdDoublesTheReward()
    {
        Run("click DailyRewardGroup Show", "wait 2", "click DailyRewardGroup ShowAd");
        Assert.Equal("20", reward.coinsText.text);
        Assert.False(reward.watchAdButton.activeSelf);
        Run("click RewardModal Confirm", "wait 0.2");
        Assert.Equal(20, AccountManager.Instance.SaveData.Coins);
    }

    [Fact]
    public void CellsFillRowsAndTheDaysBeforeTodayAreEarned()
    {
        // Day 2 claimed yesterday makes today day 3: days 1 and 2 show as obtained, and day 3,
        // worth 30, is offered.
        AccountManager.Instance.SaveData.RewardDay = 2;
        AccountManager.Instance.SaveData.RewardDate = DateTime.Today.AddDays(-1);
        Run("click DailyRewardGroup Show", "wait 0.1");
        Assert.Equal(6, daily.rows[0].transform.childCount);
        Assert.Equal(1, daily.rows[1].transform.childCount);
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(d => daily.CellItemForDay(d).obtainedRoot.activeSelf));
        Run("wait 2");
        Assert.Equal("30", reward.coinsText.text);

        daily.EarnDay(0);
        // Vectors are compared by their printed form, which rounds to two decimals.
        Assert.Equal(Vector3.zero.ToString(), daily.CellItemForDay(1).obtainedRoot.transform.localScale.ToString());
    }
}
