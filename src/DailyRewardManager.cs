using System;
using UnityEngine;

/// <summary>
/// One reward a calendar day, going through the day list and round again; the last day claimed and
/// its date are kept in the save data.
/// </summary>
public class DailyRewardManager : MonoBehaviour
{
    public DailyListData dailyListData;

    /// <summary>Today's day in the list, counted from 1: the day after the last one claimed, or the
    /// last one claimed when that was today.</summary>
    public int currentRewardDay
    {
        get
        {
            int lastDay = AccountManager.Instance.SaveData.RewardDay;
            if (!CanEarnReward())
                return lastDay;
            return lastDay >= dailyListData.dailyList.Count ? 1 : lastDay + 1;
        }
    }

    public bool CanEarnReward()
    {
        return AccountManager.Instance.SaveData.RewardDate.Date < DateTime.Today;
    }

    public RewardData GetRewardData()
    {
        RewardData rewardData = new RewardData();
        rewardData.coins = dailyListData.dailyList[currentRewardDay - 1].coins;
        return rewardData;
    }

    public void EarnRewardData()
    {
        PlayerData data = AccountManager.Instance.SaveData;
        data.RewardDay = currentRewardDay;
        data.RewardDate = DateTime.Today;
    }
}
