/*
 * Runs the daily reward flow. Showing the group shows the calendar modal, whose OnCheckDay leads
 * here to fill and show the reward modal. Each modal queues itself on show and dequeues on close,
 * and closing the calendar also closes the group. Confirming the reward modal calls the daily
 * reward manager's EarnRewardData. Watch-ad impressions and ad views are sent to Unity Analytics
 * with a daily_reward context.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;

public class DailyRewardModalGroup : ModalGroup
{
    public DailyRewardModal dailyRewardModal;

    public RewardModal rewardModal;

    public AdRewardHandler adRewardHandler;

    void Start()
    {
        dailyRewardModal.OnCheckDay += ShowRewards;

        dailyRewardModal.OnShow += OnDailyRewardModalShow;
        dailyRewardModal.OnClose += OnDailyRewardModalClose;

        rewardModal.OnShow += OnRewardModalShow;
        rewardModal.OnClose += OnRewardModalClose;

        rewardModal.OnConfirm += Grid.dailyRewardManager.EarnRewardData;
    }

    private void OnDailyRewardModalShow()
    {
        QueueModal(dailyRewardModal);
    }

    private void OnDailyRewardModalClose()
    {
        DequeueModal();
        Close();
    }

    private void OnRewardModalShow()
    {
        QueueModal(rewardModal);
    }

    private void OnRewardModalClose()
    {
        DequeueModal();
    }

    public override void Show()
    {
        base.Show();
        dailyRewardModal.Show();
    }

    private void ShowRewards()
    {
        // The modal is handed to the reward handler before rewards are set and shown, so the
        // handler has its target.
        Grid.rewardHandler.SetModal(rewardModal);
        
        // Set Data
        var rewardData = Grid.dailyRewardManager.GetRewardData();
		// startingCoins is taken from the live balance each time, overwriting whatever the reward
		// data held.
		rewardData.startingCoins = Grid.coinManager.Coins;
        Grid.rewardHandler.SetRewards(rewardData, true);

        // Show Rewards
        Grid.rewardHandler.ShowRewards();

        // Analytics for Watch Ad impression
        Dictionary<string, object> properties = new Dictionary<string, object>();
        properties.Add("context", "daily_reward");
        Analytics.CustomEvent("event_show_watch_ad_button", properties);
    }

    public void ShowAd()
    {
        // Call Ad Rewarder
        adRewardHandler.ShowAd();

        // Analytics for watching Ad from daily rewards
        Dictionary<string, object> properties = new Dictionary<string, object>();
        properties.Add("context", "daily_reward");
        Analytics.CustomEvent("event_player_watch_ad", properties);
    }
}
