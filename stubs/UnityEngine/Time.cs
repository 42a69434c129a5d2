// Stand-in for the Unity engine: Time, advanced only by the host's frames.
namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)EngineHost.time; } }
        public static float deltaTime { get { return EngineHost.deltaTime; } }
        public static float unscaledDeltaTime { get { return EngineHost.unscaledDeltaTime; } }
        public static float realtimeSinceStartup { get { return (float)EngineHost.realtime; } }
        public static float timeScale { get { return EngineHost.timeScale; } set { EngineHost.timeScale = value; } }
    }
}
