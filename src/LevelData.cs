/// <summary>
/// What a basket scores, and the chances of each kind of prize in the bonus round.
/// </summary>
[System.Serializable]
public class LevelData
{
    public int scorePerShot = 1;
    public float singleCoinChance = 1f;
    public float coinBundleChance = 1f;
    public float prizeChance = 1f;
}
