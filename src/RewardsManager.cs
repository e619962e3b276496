using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rewards the game pays out.
/// </summary>
public class RewardsManager : MonoBehaviour
{
    /// <summary>Coins paid in place of a toy the player already has.</summary>
    public int duplicatePrizeReward = 25;

    public List<PowerupRewardData> powerupRewards;

    public void AwardRewards(RewardData rewardData)
    {
        Grid.coinManager.AddCoin(rewardData.coins, true);
    }

    public PowerupRewardData GetRewardForPowerup(PowerupType powerupType)
    {
        return powerupRewards.Find(x => x.powerupType == powerupType);
    }
}
