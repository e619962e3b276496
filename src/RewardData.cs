/// <summary>
/// A reward of coins, and the coins the player had before it, for the display to count up from.
/// </summary>
[System.Serializable]
public class RewardData
{
    public int coins;
    public int startingCoins;
}
