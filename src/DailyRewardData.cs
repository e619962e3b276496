/// <summary>
/// One day of the daily rewards: its coins and the kind of cell that shows it.
/// </summary>
[System.Serializable]
public class DailyRewardData
{
    public CellType cellType;
    public int coins;
}
