// Stand-in for the in-house cross-promotion ad service (Lantevan.BannerAd), not the real one.
using UnityEngine;

namespace Lantevan.BannerAd
{
    public static class BannerUtil
    {
        /// <summary>
        /// The real one opens the store page to rate the game; this one only logs.
        /// </summary>
        public static void ToRate()
        {
            Debug.Log("BannerUtil.ToRate: rate page (stand-in, nothing opened)");
        }
    }
}
