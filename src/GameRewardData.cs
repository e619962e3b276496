/// <summary>
/// A kind of reward the game pays, by its currency key.
/// </summary>
[System.Serializable]
public class GameRewardData
{
    public string key;
}
