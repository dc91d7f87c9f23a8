using UnityEngine;
using System.Collections;

namespace Lantevan.Transport
{
    public class FTAdSettingTransport
    {
        public const string BASE_URL = "http://ads.adhost.example:8080/ads-server/ads?pname=";
        char[] lineSeparator = new char[] { '\n' };
        char[] fieldSeparator = new char[] { ';' };
    	char[] keyValueSeparator = new char[] { ':' };
    	bool _isDone;
        public FTAdSettingTransport()
        {
            // isDone reads true before any load, so a poller never waits on a request that was
            // never started.
            _isDone = true;
        }
        
        public IEnumerator LoadCoroutine()
        {
            _isDone = false;
            WWW www =  new WWW(BASE_URL + PlatformUtil.packageName);
            yield return www;
            // On a network error, nothing is parsed and every FTAdSetting value keeps what it had.
            if(www.error != null)
            {
                Debug.Log(www.error);
            }
            else
            {
                try
                {
                    string result = www.text;
                    // Empty lines are removed before indexing, so the line positions below count
                    // only non-empty lines. Line 2 is never read.
                    string[] lines = result.Split(lineSeparator, System.StringSplitOptions.RemoveEmptyEntries);
                    ParseLine1(lines[0]);
                    // The line is split on ':' and the second piece, trimmed, is kept: "id: abc"
                    // gives "abc". Any text after a second colon is dropped.
                    FTAdSetting.admobID = lines[2].Split(keyValueSeparator , System.StringSplitOptions.RemoveEmptyEntries)[1].Trim();


                    // Line 4 holds two semicolon-separated weights, and line 6 holds three.
                    // The server writes the weights with a decimal point, whatever the device's culture.
                    FTAdSetting.offerwall_tapjoy_per = float.Parse(lines[3].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[0], System.Globalization.CultureInfo.InvariantCulture);
                    FTAdSetting.offerwall_sponsorpay_per = float.Parse(lines[3].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[1], System.Globalization.CultureInfo.InvariantCulture);
                    
                    // The cutoff line is stored trimmed but is otherwise not interpreted here.
                    FTAdSetting.cutoff = lines[4].Trim();

                    FTAdSetting.ad_elsano_per = float.Parse(lines[5].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[0], System.Globalization.CultureInfo.InvariantCulture);
                    FTAdSetting.ad_chartboost_per = float.Parse(lines[5].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[1], System.Globalization.CultureInfo.InvariantCulture);
                    FTAdSetting.ad_applovin_per = float.Parse(lines[5].Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries)[2], System.Globalization.CultureInfo.InvariantCulture);

                }
                catch(System.Exception e)
                {
                    Debug.Log(e);
                }
            }
            // Reached on both the success and the error paths, so a caller polling isDone always
            // sees it turn true.
            _isDone = true;
        }

        void ParseLine1(string line1)
        {
            // "1;x;0" sets isEnableAd to true and isEnableOfferwallLocal to false. Field 1 is
            // ignored, any text other than "1" means false, and a missing field leaves its flag
            // unchanged.
            string[] fields = line1.Split(fieldSeparator, System.StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length > 0)
                FTAdSetting.isEnableAd = fields[0].Trim() == "1";
            if (fields.Length > 2)
                FTAdSetting.isEnableOfferwallLocal = fields[2].Trim() == "1";
        }
        
        public bool isDone
        {
            get
            {
                return _isDone;
            }
        }
    }

    /// <summary>
    /// Until a load succeeds, these defaults apply: ads are enabled and the first weight of each
    /// group is 1 while the others are 0.
    /// </summary>
    public static class FTAdSetting
    {
        public static string admobID;
        public static string cutoff = string.Empty;

        // offerwall
        public static float offerwall_tapjoy_per = 1;
        public static float offerwall_sponsorpay_per;

        public static float ad_elsano_per = 1;
        public static float ad_chartboost_per;
        public static float ad_applovin_per;
        public static bool isEnableAd = true;
        public static bool isEnableOfferwallLocal = true;

        /// <summary>
        /// Builds a multi-line summary of the ID, the cutoff and the weights; the two enable flags
        /// are not included.
        /// </summary>
        public static string ToString()
        {
            return "admobID:" + admobID +
                "\ncutoffstring:" + cutoff +
                "\nTJ_per:" + offerwall_tapjoy_per + "\nSP_per:" + offerwall_sponsorpay_per +
                "\nelsano_per:" + ad_elsano_per + "\nchartboost_per:" + ad_chartboost_per + "\napplovin_per:" + ad_applovin_per;
        }
    }
}
