// Stand-in for UnityEngine.Time: the frame clock, advanced by Engine.Step. timeScale scales deltaTime,
// time and the fixed steps; 0 freezes scaled time.
namespace UnityEngine
{
    public static class Time
    {
        static float s_TimeScale = 1f;
        static float s_FrameDelta;
        static bool s_InFixed;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static int frameCount { get; private set; }

        public static float deltaTime
        {
            get { return s_InFixed ? fixedDeltaTime : s_FrameDelta; }
        }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        internal static void ResetClock()
        {
            s_TimeScale = 1f;
            s_FrameDelta = 0f;
            s_InFixed = false;
            time = unscaledTime = unscaledDeltaTime = fixedTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            s_FrameDelta = Mathf.Min(dt, maximumDeltaTime) * s_TimeScale;
            time += s_FrameDelta;
        }

        internal static void BeginFixedStep()
        {
            s_InFixed = true;
            fixedTime += fixedDeltaTime;
        }

        internal static void EndFixedStep() { s_InFixed = false; }
    }
}
