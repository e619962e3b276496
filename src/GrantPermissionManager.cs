using UnityEngine;
using UnityEngine.Android;

/// <summary>
/// Asks the device for the permission that ads need.
/// </summary>
public class GrantPermissionManager : MonoBehaviour
{
    public string permission = "com.google.android.gms.permission.AD_ID";

    public void DeviceRequestPermission()
    {
        Permission.RequestUserPermission(permission);
    }
}
