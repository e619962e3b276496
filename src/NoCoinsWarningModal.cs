/*
 * GoToShop loads the shop through the game manager, then closes this warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoCoinsWarningModal : BaseModal {
    public Text needMoreCoins;
    public Text notEnoughCoinsToPlay;
    public Text goToShop;

    public void GoToShop()
    {
        Grid.gameManager.LoadShop();
        Close();
    }
}
