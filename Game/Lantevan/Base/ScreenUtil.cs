using UnityEngine;

namespace Lantevan.Base
{
    /// <summary>
    /// The design resolution (the same 854 x 480 as CameraSetting) and the screen's scale to it.
    /// </summary>
    public static class ScreenUtil
    {
        public const float STANDARD_WIDTH = 854;
        public const float STANDARD_HEIGHT = 480;

        public static float rateX
        {
            get
            {
                return Screen.width / STANDARD_WIDTH;
            }
        }

        public static float rateY
        {
            get
            {
                return Screen.height / STANDARD_HEIGHT;
            }
        }
    }
}
