// Stand-in for the in-house notification service's "enable notifications" prompt, not the real
// one: it only switches its own object on and off.
using UnityEngine;

namespace Lantevan.Utility
{
    public class FTNotificationEnable : MonoBehaviour
    {
        public void Show()
        {
            Debug.Log("FTNotificationEnable: prompt shown (stand-in)");
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
