using UnityEngine;
using System;

/// <summary>
/// The offer walls (Tapjoy and SponsorPay) and the AdMob banner, on the Java side.
/// </summary>
public static class ThirdPartUtil
{
    public static void InitOfferWall()
    {
        AndroidUtil.CallFunctionInActivity("initOfferWall");
    }

    public static void ShowOfferWall()
    {
        AndroidUtil.CallFunctionInActivity("showOfferWall");
    }

    /// <summary>
    /// The action runs only when the cached points are nonzero, and the cache is cleared only after
    /// the action returns, as in AarkiUtil.Check.
    /// </summary>
    public static void CheckTJAndSPPoints(Action<int> action)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.DataCache"))
        {
            int points = cls.CallStatic<int>("getTJAndSPPoints");
            if (points != 0)
            {
                action(points);
                cls.CallStatic("clearTJAndSPPoints");
            }
        }
    }

    public static void initAdmob(string admobId)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            cls.CallStatic("initAdmob", admobId);
        }
    }

    public static void SetAdMobPosition(int x, int y)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            cls.CallStatic("setAdMobPosition", x, y);
        }
    }

    public static void ShowAdMob()
    {
        AndroidUtil.CallFunctionInActivity("showAdMob");
    }

    public static void HideAdMob()
    {
        AndroidUtil.CallFunctionInActivity("hideAdMob");
    }
}
