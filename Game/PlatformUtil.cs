using UnityEngine;

public static class PlatformUtil
{
    /// <summary>
    /// The running app's package name, as the Java side reports it.
    /// </summary>
    public static string packageName
    {
        get
        {
            using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
            {
                return cls.CallStatic<string>("getPackageName");
            }
        }
    }

    public static bool isInstalled(string packageName)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            return cls.CallStatic<bool>("isInstalled", packageName);
        }
    }

    /// <summary>
    /// The device's country, as the Java side reports it.
    /// </summary>
    public static string country
    {
        get
        {
            using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
            {
                return cls.CallStatic<string>("getCountry");
            }
        }
    }
}
