// Part of the Unity engine stand-in: Screen, a 1024x768 window.
namespace UnityEngine
{
    public static class Screen
    {
        internal static int screenWidth = 1024;
        internal static int screenHeight = 768;

        /// <summary>
        /// Fixed at 1024 (height 768) here; Unity reports the real screen size.
        /// </summary>
        public static int width
        {
            get { return screenWidth; }
        }

        public static int height
        {
            get { return screenHeight; }
        }

        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        internal static void Reset()
        {
            screenWidth = 1024;
            screenHeight = 768;
            sleepTimeout = SleepTimeout.SystemSetting;
        }
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }
}
