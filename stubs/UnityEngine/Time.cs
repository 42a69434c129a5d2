// Stand-in for the Unity engine: Time, advanced only by the host's frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)EngineHost.time; } }
        public static float deltaTime { get { return EngineHost.deltaTime; } }
        public static float unscaledDeltaTime { get { return EngineHost.unscaledDeltaTime; } }
        public static float unscaledTime { get { return (float)EngineHost.realtime; } }
        public static float realtimeSinceStartup { get { return (float)EngineHost.realtime; } }
        public static float timeSinceLevelLoad { get { return (float)(EngineHost.time - EngineHost.levelLoadTime); } }
        public static float timeScale { get { return EngineHost.timeScale; } set { EngineHost.timeScale = value; } }
        public static int frameCount { get { return EngineHost.frameCount; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }
}
