// Part of the Unity engine stand-in: QualitySettings, kept but with nothing rendered.
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
        public static float shadowDistance { get; set; } = 150f;
        public static int pixelLightCount { get; set; } = 4;
        public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;

        internal static void Reset()
        {
            antiAliasing = 0;
            shadowDistance = 150f;
            pixelLightCount = 4;
            blendWeights = BlendWeights.FourBones;
        }
    }

    public enum BlendWeights
    {
        OneBone = 1,
        FourBones = 4
    }
}
