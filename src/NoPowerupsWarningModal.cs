/*
 * Warns that a powerup is unavailable. SetPowerup shows that powerup's sprite at native size and
 * fills the message by putting its colour-tagged name into the holder text's %s. GoToShop loads
 * the shop and closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Lanretor.Util;

public class NoPowerupsWarningModal : BaseModal {
    public Image powerupImage;
    public Text messageText;
    public Text messageTextHolder;

    public void SetPowerup(PowerupType powerupType)
    {
        PowerupRewardData pData = Grid.rewardsManager.GetRewardForPowerup(powerupType);

        if (powerupImage != null)
        {
            powerupImage.sprite = pData.rewardSprite;
            powerupImage.SetNativeSize();
        }

        string powerupString = PAUtils.Instance.GetPowerupString(pData.powerupType);

        if (messageTextHolder != null)
        {
            // The holder keeps the template, so repeated calls always start from an unreplaced %s.
            string text = messageTextHolder.text.Replace("%s", "<color=#39ffb2>" + powerupString + "</color>");

            if (messageText != null)
            {
                messageText.text = text;
            }
        }
    }

    public void GoToShop()
    {
        Grid.gameManager.LoadShop();
        Close();
    }
}
