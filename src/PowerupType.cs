/// <summary>
/// The powerups; their names are looked up as "powerup_" plus the value's name, e.g.
/// "powerup_ExtraTime".
/// </summary>
public enum PowerupType
{
    ExtraTime,
    DoubleScore
}
