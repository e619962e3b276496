/*
 * Keeps the reward last set and a multiplier, which SetRewards resets to 1 and SetMultiplier
 * changes. CurrentReward builds a fresh RewardData from the two each time, so the modal's display
 * and the payout both include the multiplier. SetModal ties AwardRewards to the modal's confirm;
 * AwardRewards pays through RewardsManager and then raises OnFinishRewards with the paid reward.
 */
using System;
using UnityEngine;

/// <summary>
/// Shows a reward in its modal and, when the modal is confirmed, pays it times the multiplier.
/// </summary>
public class RewardHandler : MonoBehaviour
{
    private RewardModal _modal;
    private RewardData _rewardData;
    private bool _offerAd;
    private int _multiplier = 1;

    private Action<RewardData> _onFinishRewards;

    public event Action<RewardData> OnFinishRewards
    {
        add
        {
            // Removing first means a handler added twice is held, and called, only once.
            _onFinishRewards -= value;
            _onFinishRewards += value;
        }
        remove
        {
            _onFinishRewards -= value;
        }
    }

    /// <summary>The reward with the multiplier applied.</summary>
    public RewardData CurrentReward
    {
        get
        {
            RewardData reward = new RewardData();
            // Example: 30 coins with multiplier 2 pay 60, while startingCoins stays as set. This
            // needs SetRewards to have run first.
            reward.coins = _rewardData.coins * _multiplier;
            reward.startingCoins = _rewardData.startingCoins;
            return reward;
        }
    }

    public void SetModal(RewardModal modal)
    {
        _modal = modal;
        _modal.OnConfirm += AwardRewards;
    }

    public void SetRewards(RewardData rewardData, bool offerAd)
    {
        _rewardData = rewardData;
        _offerAd = offerAd;
        _multiplier = 1;
    }

    public void SetMultiplier(int multiplier)
    {
        _multiplier = multiplier;
    }

    public void ShowRewards()
    {
        _modal.SetData(CurrentReward, _offerAd);
        _modal.Show();
    }

    void AwardRewards()
    {
        RewardData reward = CurrentReward;
        Grid.rewardsManager.AwardRewards(reward);

        if (_onFinishRewards != null)
            _onFinishRewards(reward);
    }
}
