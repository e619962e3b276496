namespace Lanretor.PlayFab
{
    /// <summary>
    /// How a conflict between the device's save and the cloud's is settled.
    /// </summary>
    public enum PlayFabSyncResolution
    {
        KeepLocalAndOverwriteCloud,
        OverwriteLocalAndKeepCloud
    }
}
