// Stand-in for UnityEngine.Random: the engine's shared random generator. One seeded System.Random, so runs repeat;
// InitState(seed) restarts the sequence, and so does Engine.OnReset (back to DefaultSeed).
// Range(int, int) excludes max; Range(float, float) and value include both ends.
namespace UnityEngine
{
    public static class Random
    {
        public const int DefaultSeed = 12345;

        private static System.Random s_Generator = new System.Random(DefaultSeed);

        static Random()
        {
            Engine.OnReset += () => InitState(DefaultSeed);
        }

        public static void InitState(int seed)
        {
            s_Generator = new System.Random(seed);
        }

        // A float in [0, 1], both ends included.
        public static float value
        {
            get { return (float)(s_Generator.Next() / (double)(int.MaxValue - 1)); }
        }

        // A float in [min, max], both ends included (either order).
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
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
