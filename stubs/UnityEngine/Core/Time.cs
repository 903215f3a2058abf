// Stand-in for Unity's engine: UnityEngine.Time - game time advanced by the frame loop (EngineLoop).
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();

        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedTime { get; internal set; }
        internal const float fixedDeltaTime = 0.02f;
        internal const float maximumDeltaTime = 0.3333333f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
    }
}
