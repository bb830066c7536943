// Part of the Unity engine stand-in: Random numbers.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random random = new System.Random();

        // max is excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
