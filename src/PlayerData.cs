using System;
using System.Collections.Generic;

/// <summary>
/// The player's save data, kept on the device and synced with the cloud.
/// </summary>
[Serializable]
public class PlayerData
{
    public int Coins;
    /// <summary>When the save was last written.</summary>
    public DateTime DataTimestamp;
    public bool IsMusicEnabled = true;
    public bool IsSFXEnabled = true;
    public Dictionary<string, int> Stats = new Dictionary<string, int>();
    public List<string> CollectedPrizes = new List<string>();
    public List<string> ClaimedRewards = new List<string>();
    /// <summary>The last daily reward day claimed, and when.</summary>
    public int RewardDay;
    public DateTime RewardDate;

    public void IncrementStat(string key, int amount)
    {
        Stats[key] = GetStat(key) + amount;
    }

    public int GetStat(string key)
    {
        int value;
        Stats.TryGetValue(key, out value);
        return value;
    }

    public bool HasCollectedPrize(string key)
    {
        return CollectedPrizes.Contains(key);
    }
}
