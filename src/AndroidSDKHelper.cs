using UnityEngine;

/// <summary>
/// Calls into the channel SDK: the method of that name on the current Android activity.
/// </summary>
public static class AndroidSDKHelper
{
    public static void FuncCall(string funcName, params object[] args)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call(funcName, args);
    }
}
