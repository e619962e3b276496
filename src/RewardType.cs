/// <summary>
/// Rewards that can be claimed once, stored in the save data by the value's name.
/// </summary>
public enum RewardType
{
    FB_Login
}
