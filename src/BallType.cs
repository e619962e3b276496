/// <summary>
/// The kinds of ball a game uses: regular, time and prize.
/// </summary>
public enum BallType
{
    Regular,
    Time,
    Prize
}
