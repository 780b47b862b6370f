// Stand-in for UnityEngine.Random: the engine's shared random generator. One seeded System.Random;
// Engine.OnReset restarts the sequence from Seed. The host seeds it from the clock, as Unity does each launch.
namespace UnityEngine
{
    public static class Random
    {
        /// <summary>The seed each reset starts from: fixed for the tests, set by the host at boot.</summary>
        public static int Seed = 12345;

        private static System.Random s_Generator = new System.Random(Seed);

        static Random()
        {
            Engine.OnReset += () => s_Generator = new System.Random(Seed);
        }

        // A float in [min, max], both ends included (either order).
        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(s_Generator.Next() / (double)(int.MaxValue - 1));
        }

        // An int in [min, max); min when they are equal; in (max, min] when max is below min.
        public static int Range(int min, int max)
        {
            if (min < max) return (int)(min + s_Generator.NextInt64((long)max - min));
            if (min > max) return (int)(min - s_Generator.NextInt64((long)min - max));
            return min;
        }
    }
}
