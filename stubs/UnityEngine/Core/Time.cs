// Stand-in for UnityEngine.Time: the frame clock, advanced by Engine.Step. timeScale scales deltaTime,
// time and the fixed steps; 0 freezes scaled time.
namespace UnityEngine
{
    /// <summary>
    /// Inside a fixed step only deltaTime switches to fixedDeltaTime, and time keeps the frame's
    /// value, whereas Unity returns fixedTime from time inside FixedUpdate.
    /// </summary>
    public static class Time
    {
        static float s_TimeScale = 1f;
        static float s_FrameDelta;
        static bool s_InFixed;
        const float MaximumDeltaTime = 0.3333333f;

        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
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
            time = unscaledDeltaTime = fixedTime = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            s_FrameDelta = Mathf.Min(dt, MaximumDeltaTime) * s_TimeScale;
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
