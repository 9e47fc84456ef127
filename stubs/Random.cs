// Stand-in for UnityEngine.Random, seeded so that runs repeat.
namespace UnityEngine {
    public static class Random {
        internal static System.Random generator = new System.Random(1);

        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
    }
}
