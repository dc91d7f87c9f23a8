/*
 * Show delegates to AndroidUtil.ShowChartBoost, and Init does nothing.
 */
using UnityEngine;

public static class ChartBoostUtil
{
    public static void Init()
    {
    }

    public static void Show()
    {
        AndroidUtil.ShowChartBoost();
    }
}
