// Stand-in for the in-house cross-promotion ad service (Lantevan.BannerAd), not the real one:
// it downloads no feed; the list holds what the host puts in it.
using System.Collections.Generic;
using UnityEngine;

namespace Lantevan.BannerAd
{
    /// <summary>
    /// The feed of promoted games. instance is null until one has woken up.
    /// </summary>
    public class FTBannerAdSource : MonoBehaviour
    {
        public static FTBannerAdSource instance;

        public List<BannerAdSource> icons = new List<BannerAdSource>();

        void Awake()
        {
            instance = this;
        }
    }
}
