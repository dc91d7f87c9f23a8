/*
 * Wraps a static Java analytics class behind C# calls. The static constructor reads a device id
 * once, and udid returns that cached value afterwards. The other methods start or end a session or
 * send an event, and each one builds and disposes its own Java class wrapper.
 */
using UnityEngine;

public static class ApsalarUtil
{
    private static string _udid;

    static ApsalarUtil()
    {
        _udid = string.Empty;
        using (AndroidJavaClass cls = new AndroidJavaClass("com.apsalar.sdk.Apsalar"))
        {
            _udid = cls.CallStatic<string>("getDeviceId");
        }
    }

    public static string udid
    {
        get
        {
            return _udid;
        }
    }

    /// <summary>
    /// args[0] is the event name and the rest are read as key/value pairs, so the count must be
    /// odd. For example, Event("level", "score", 10, "coins", 3) sends score as 10 and coins as 3.
    /// </summary>
    public static void Event(params object[] args)
    {
        using (AndroidJavaClass apsalarClass = new AndroidJavaClass("com.apsalar.sdk.Apsalar"))
        {
            using (AndroidJavaObject json = new AndroidJavaObject("org.json.JSONObject"))
            {
                // Starting at 1 and stepping by 2 visits the pairs (1,2), (3,4) and so on.
                for (int i = 1; i < args.Length; i += 2)
                {
                    // Keys are turned into strings; values go to JSONObject.put as they are.
                    json.Call<AndroidJavaObject>("put", args[i].ToString(), args[i + 1]);
                }
                apsalarClass.CallStatic("eventJSON", args[0], json);
            }
        }
    }

    public static void EndSession()
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.apsalar.sdk.Apsalar"))
        {
            cls.CallStatic("endSession");
        }
    }

    public static void StartSession(string key, string secret)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.apsalar.sdk.Apsalar"))
        {
            using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // The session starts against the current Unity activity, which is disposed
                    // once the call returns.
                    cls.CallStatic("startSession", currentActivity, key, secret);
                }
            }
        }
    }

    public static void RestartSession(string key, string secret)
    {
        Debug.LogError("apsalar.RestartSession unimplement on android now!");
    }
}
