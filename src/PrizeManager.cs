using UnityEngine;

/// <summary>
/// Records the toys the player has won.
/// </summary>
public class PrizeManager : MonoBehaviour
{
    public void CollectPrize(string key, string game)
    {
        PlayerData data = AccountManager.Instance.SaveData;
        if (!data.HasCollectedPrize(key))
            data.CollectedPrizes.Add(key);
    }
}
