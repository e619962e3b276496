using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rewards the game pays out.
/// </summary>
public class RewardsManager : MonoBehaviour
{
    /// <summary>Coins paid in place of a toy the player already has.</summary>
    public int duplicatePrizeReward = 25;

    /// <summary>Coins for the first social login.</summary>
    public int fbLoginReward = 50;

    public List<PowerupRewardData> powerupRewards;
    public List<GameRewardData> gameRewards;

    private Action _onSyncRewards;

    /// <summary>Raised when the cloud has answered a rewards sync.</summary>
    public event Action OnSyncRewards
    {
        add
        {
            _onSyncRewards -= value;
            _onSyncRewards += value;
        }
        remove
        {
            _onSyncRewards -= value;
        }
    }

    public void SyncRewards()
    {
        if (_onSyncRewards != null)
            _onSyncRewards();
    }

    public bool HasClaimedReward(RewardType rewardType)
    {
        return AccountManager.Instance.SaveData.ClaimedRewards.Contains(rewardType.ToString());
    }

    public void ClaimReward(RewardType rewardType)
    {
        AccountManager.Instance.SaveData.ClaimedRewards.Add(rewardType.ToString());
    }

    public RewardData GetRewardData(RewardType rewardType)
    {
        RewardData rewardData = new RewardData();
        rewardData.coins = fbLoginReward;
        return rewardData;
    }

    public GameRewardData GetGameRewardDataForKey(string key)
    {
        return gameRewards.Find(x => x.key == key);
    }

    public void AwardRewards(RewardData rewardData)
    {
        Grid.coinManager.AddCoin(rewardData.coins, true);
    }

    public PowerupRewardData GetRewardForPowerup(PowerupType powerupType)
    {
        return powerupRewards.Find(x => x.powerupType == powerupType);
    }
}
