using UnityEngine;

public static class InmobiUtil
{
    /// <summary>
    /// Starts InMobi on the Java side on a first user's launch only.
    /// </summary>
    public static void InitIfFirstUser(string appId)
    {
        if (!Global.isFirstUser)
        {
            return;
        }
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            cls.CallStatic("initInmobi", appId);
        }
    }
}
