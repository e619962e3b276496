using UnityEngine;

/// <summary>
/// The player's coins, kept in the save data.
/// </summary>
public class CoinManager : MonoBehaviour
{
    public int Coins
    {
        get { return AccountManager.Instance.SaveData.Coins; }
    }

    public void AddCoin(int amount, bool save)
    {
        AccountManager.Instance.SaveData.Coins += amount;
        if (save)
            AccountManager.Instance.Save();
    }
}
