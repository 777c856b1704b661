// Stand-in for UnityEngine.Time: a fixed frame step of 1/30 s, scaled by timeScale; all clocks are simulated.
namespace UnityEngine
{
    public static class Time
    {
        const float Frame = 1f / 30;
        internal static bool inFixed;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime => inFixed ? fixedDeltaTime : Frame * timeScale;
        public static float unscaledDeltaTime => Frame;
        /// <summary>
        /// Defaults to 1/30 s here; Unity's default fixed timestep is 0.02 s.
        /// </summary>
        public static float fixedDeltaTime { get; set; } = Frame;
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance() { time += Frame * timeScale; unscaledTime += Frame; frameCount++; }
        internal static void Reset() { time = unscaledTime = 0; frameCount = 0; timeScale = 1; fixedDeltaTime = Frame; }
    }
}
