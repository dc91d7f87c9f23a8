/*
 * Exposes one Show entry point that delegates to AndroidUtil.ShowApplovin.
 */
using UnityEngine;

public static class ApplovinUtil
{
    public static void Show()
    {
        AndroidUtil.ShowApplovin();
    }
}
