/// <summary>
/// A kind of reward and how much of it.
/// </summary>
public class GameRewardDataPair
{
    public GameRewardData rewardData;
    public int value;

    public GameRewardDataPair(GameRewardData rewardData, int value)
    {
        this.rewardData = rewardData;
        this.value = value;
    }
}
