/// <summary>
/// Shared helpers of the app.
/// </summary>
public class PAUtils
{
    private static PAUtils _instance = new PAUtils();

    public static PAUtils Instance
    {
        get { return _instance; }
    }

    /// <summary>The powerup's name in the player's language.</summary>
    public string GetPowerupString(PowerupType powerupType)
    {
        return Grid.languageController.GetText("powerup_" + powerupType);
    }
}
