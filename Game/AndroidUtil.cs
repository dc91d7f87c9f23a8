using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// A completed purchase as the Java side reports it: the shop item index and the price paid.
/// </summary>
public class PayItem
{
    public int index;
    public double price;
}

public static class AndroidUtil
{
    public static void CallFunctionInActivity(string functionName)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            cls.CallStatic(functionName);
        }
    }

    public static void ShowApplovin()
    {
        CallFunctionInActivity("showApplovin");
    }

    public static void ShowChartBoost()
    {
        CallFunctionInActivity("showChartBoost");
    }

    public static void TrackInit(string flurryKey)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            cls.CallStatic("trackInit", flurryKey);
        }
    }

    /// <summary>
    /// Asks the Java side to start a purchase; the result comes back later through CheckPayItems.
    /// </summary>
    public static void pay(string title, string description, int count, float price, int index, string productId)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            cls.CallStatic("pay", title, description, count, price, index, productId);
        }
    }

    /// <summary>
    /// The Java side keeps the completed purchases as "index:price" entries separated by ';'
    /// (empty or null for none). Each is handed to the action, then the list is cleared. If the
    /// action throws, the list stays for the next check, as with AarkiUtil.Check.
    /// </summary>
    public static void CheckPayItems(Action<PayItem> action)
    {
        using (AndroidJavaClass cls = new AndroidJavaClass("com.lantevan.unityandroid.UnityAndroidActivity"))
        {
            string items = cls.CallStatic<string>("getPayItems");
            if (string.IsNullOrEmpty(items))
            {
                return;
            }
            foreach (string entry in items.Split(';'))
            {
                string[] parts = entry.Split(':');
                int index;
                double price;
                if (parts.Length == 2
                    && int.TryParse(parts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out index)
                    && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out price))
                {
                    PayItem item = new PayItem();
                    item.index = index;
                    item.price = price;
                    action(item);
                }
            }
            cls.CallStatic("clearPayItems");
        }
    }
}
