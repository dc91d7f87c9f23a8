/*
 * Forwards app-registration and event reports to a static Java class through Unity's Android
 * bridge. The two register calls pass the current Unity activity as the first Java argument, while
 * RegisterEvent passes only the event id. Each call creates its own AndroidJavaClass and disposes
 * it afterwards.
 */
using UnityEngine;

public static class AarkiContact
{
    public static void RegisterApp(string sercuritykey, string installationEventId)
    {
        CallStaticMethod("registerApp", GetContext(), sercuritykey, installationEventId);
    }
    public static void RegisterPaidApp(string sercuritykey, string installationEventId)
    {
        CallStaticMethod("registerPaidApp", GetContext(), sercuritykey, installationEventId);
    }
    public static void RegisterEvent(string eventId)
    {
        CallStaticMethod("registerEvent", eventId);
    }
    public static void CallStaticMethod(string methodName, params object[] param)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.aarki.AarkiContact"))
        {
            // The params array is passed on whole, so each element becomes one Java argument, in
            // order.
            jc.CallStatic(methodName, param);
        }
    }

    static AndroidJavaObject GetContext()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // Only the class wrapper is disposed here; the returned activity object goes to the
            // caller.
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
