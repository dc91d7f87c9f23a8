/*
 * Schedules an Android local notification about a glory reward through a Java helper class, timed
 * from a reward timestamp kept in PlayerPrefs. AddNotification works out the time until three
 * hours after the last reward, falls back to fixed delays, and passes the delay in milliseconds.
 * ClearNotification cancels through the same class.
 */
using System;
using UnityEngine;

public class RewardNotification : MonoBehaviour
{
    private const string lastRewardTimeKey = "crossx_lastRewardTimeKey";
    public RewardNotification()
    {
    }

    private static bool IsNotificationableTime()
    {
        int hour = DateTime.Now.Hour;

        // Hours 8 through 20 inclusive count, so 20:59 passes and 21:00 does not.
        return hour >= 8 && hour <= 20;
    }

    public static void AddNotification()
    {
        if (Global.isNotificationOn)
        {
            TimeSpan restTime = GetRestTime();
            // Outside those hours the delay is a flat 12 hours whatever the rest time. Inside
            // them, a wait that has already run out becomes 3 hours.
            if (!IsNotificationableTime())
            {
                restTime = new TimeSpan(12, 0, 0);
            }
            else if (restTime.TotalMilliseconds <= 0.0)
            {
                restTime = new TimeSpan(3, 0, 0);
            }

            // TotalMilliseconds is cast to int before widening to the long parameter; 12 hours is
            // 43,200,000 ms.
            ShowNotification("Glories Award!", "Glories Award!", "You have been awarded a glory bonus!Get back into DeadCrossing NOW to claim it!", (int)restTime.TotalMilliseconds);
        }
    }

    private static void ShowNotification(string shortTitle, string title, string text, long delay)
    {
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lantevan.crossx.CrossxNotificationCtrl"))
        {
            androidJavaClass.CallStatic("showNotification", new object[]
            {
                shortTitle,
                title,
                text,
                delay
            });
        }
    }

    public static void ClearNotification()
    {
        using (AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.lantevan.crossx.CrossxNotificationCtrl"))
        {
            androidJavaClass.CallStatic("cancelNotification", new object[] { });
        }
    }

    public static long lastRewardTime
    {
        get
        {
            // The value is stored as a string of DateTime ticks and defaults to 0; text that is
            // not a number makes long.Parse throw.
            return long.Parse(PlayerPrefs.GetString(lastRewardTimeKey, "0"));
        }

        set
        {
            PlayerPrefs.SetString(lastRewardTimeKey, value + string.Empty);
        }
    }

    public static TimeSpan GetRestTime()
    {
        // With the default of 0 ticks this is year 1 plus three hours, which gives a large
        // negative span that AddNotification treats as already elapsed.
        return new DateTime(lastRewardTime) + new TimeSpan(3, 0, 0) - DateTime.Now;
    }
}
