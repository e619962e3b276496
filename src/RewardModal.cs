using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a reward's coins, with the watch-ad button when the ad is offered.
/// </summary>
public class RewardModal : BaseModal
{
    public Text coinsText;
    public GameObject watchAdButton;

    public void SetData(RewardData rewardData, bool offerAd)
    {
        coinsText.text = rewardData.coins.ToString();
        watchAdButton.SetActive(offerAd);
    }

    /// <summary>Shows the handler's current reward again, multiplier included, once the ad is watched.</summary>
    public void ResetRewardData()
    {
        SetData(Grid.rewardHandler.CurrentReward, false);
        anim.SetTrigger("resetRewardTrigger");
    }
}
