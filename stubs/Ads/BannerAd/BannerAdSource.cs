// Stand-in for the in-house cross-promotion ad service (Lantevan.BannerAd), not the real one.
using UnityEngine;

namespace Lantevan.BannerAd
{
    /// <summary>
    /// One promoted game.
    /// </summary>
    public class BannerAdSource
    {
        public Texture2D icon;
        public string gameName;
        public string desc;
        public string marketLink;
        public bool isBannerBar;
    }
}
