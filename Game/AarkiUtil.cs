/*
 * Calls into Android activity code to show an offer, and polls a Java-side cache for an earned
 * amount.
 */
using UnityEngine;
using System;

public static class AarkiUtil
{
    public static void ShowAarkiOffer()
    {
        AndroidUtil.CallFunctionInActivity("showAarkiOffer");
    }

    public static void RegisteApp()
    {
    }

    public static void Show()
    {
        ShowAarkiOffer();
    }

    public static void Check(Action<int> action)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.DataCache"))
        {
            int cash = cls.CallStatic<int>("getAarkiCash");
            // The callback runs only for a nonzero amount, and the cache is cleared after it
            // returns, so an exception in action leaves the amount in the cache.
            if (cash != 0)
            {
                action(cash);
                cls.CallStatic("clearAarkiCash");
            }
        }
    }
}
