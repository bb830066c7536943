// Part of the Unity engine stand-in: Time, advanced by the frame loop (Host.Frame).
namespace UnityEngine
{
    public static class Time
    {
        internal static float delta;
        internal static float time;
        internal static float realtime;
        internal static int frameCount;
        static float scale = 1f;

        public static float deltaTime
        {
            get { return delta; }
        }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }

        // Unscaled time of all frames so far.
        public static float realtimeSinceStartup
        {
            get { return realtime; }
        }

        internal static void Reset()
        {
            delta = 0f;
            time = 0f;
            realtime = 0f;
            frameCount = 0;
            scale = 1f;
        }
    }
}
