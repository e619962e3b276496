/*
 * Shows an ad, and in its callback sets the reward multiplier and resets the reward modal's data.
 */
using UnityEngine;

public class AdRewardHandler : MonoBehaviour {
    public RewardModal rewardModal;
    public GameObject watchAdButton;
    public int multiplier = 2;

    public void ShowAd()
    {
        PA_AdManager.Instance.ShowAd(delegate {
            AwardReward();
        }, null);
    }

    void AwardReward()
    {
        Grid.rewardHandler.SetMultiplier(multiplier);
		rewardModal.ResetRewardData();
    }
}
