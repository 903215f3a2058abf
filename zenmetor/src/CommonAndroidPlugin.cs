/*
 * Reads the device's android_id over Unity's Java bridge. It takes UnityPlayer's current activity,
 * gets its content resolver and passes that to Settings.Secure.getString.
 */
using UnityEngine;

public class CommonAndroidPlugin
{
    public static string GetAndroidId()
    {
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
            
        AndroidJavaClass secureSettings = new AndroidJavaClass("android.provider.Settings$Secure");
        return secureSettings.CallStatic<string>("getString", contentResolver, "android_id");
    }
}
