// Stand-ins for services that can't be had here: the ad network (PA_AdManager), the social sign-in
// (FacebookManager and Facebook.Unity's IResult), and DOTween, which the scripts import but never call.
using System;
using UnityEngine;

/// <summary>The ad network: every ad is watched to the end and the success callback runs.</summary>
public class PA_AdManager
{
    static PA_AdManager _instance = new PA_AdManager();
    public static PA_AdManager Instance { get { return _instance; } }

    public void ShowAd(Action onSuccess, Action onFailed)
    {
        Console.WriteLine("ad watched");
        if (onSuccess != null) onSuccess();
    }
}

namespace Facebook.Unity
{
    public interface IResult { }
}

namespace PocketArcade.Facebook
{
    /// <summary>The social sign-in: signs in a local player at once, unless the host has made the
    /// player cancel the next sign-in, which reports the error callback.</summary>
    public class FacebookManager : MonoBehaviour
    {
        public static FacebookManager Instance;
        public bool IsLoggedIn;
        public bool cancelNextLogin;

        void Awake() { Instance = this; }

        public void LogInWithReadPermissions(Action<FacebookManager, global::Facebook.Unity.IResult> onSuccess, Action<FacebookManager, global::Facebook.Unity.IResult> onError)
        {
            if (cancelNextLogin)
            {
                cancelNextLogin = false;
                onError(this, null);
                return;
            }
            IsLoggedIn = true;
            onSuccess(this, null);
        }
    }
}

namespace DG.Tweening
{
    /// <summary>Only so that the namespace exists in the stand-in assembly.</summary>
    internal static class Placeholder { }
}
