using System;
using System.Collections.Generic;

/// <summary>
/// The player's save data, kept on the device and synced with the cloud.
/// </summary>
[Serializable]
public class PlayerData
{
    public bool IsMusicEnabled = true;
    public bool IsSFXEnabled = true;
}
