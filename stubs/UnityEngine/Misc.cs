// Stand-in for the Unity engine: Debug, Screen, Input, GUI, QualitySettings, SystemInfo, Resources and the script attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
        public static void Log(object message) { EngineHost.Output.WriteLine(Text(message)); }
        public static void LogWarning(object message) { EngineHost.Output.WriteLine("warning: " + Text(message)); }
        public static void LogError(object message) { EngineHost.Output.WriteLine("error: " + Text(message)); }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static float dpi = 320f;
    }

    public static class Input
    {
        /// <summary>
        /// Always 0 here; Unity counts current touches.
        /// </summary>
        public static int touchCount { get { return 0; } }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            // The rect is ignored here; Unity hit-tests it.
            if (EngineHost.guiPress == null || EngineHost.guiPressed || text != EngineHost.guiPress) return false;
            EngineHost.guiPressed = true;
            return true;
        }
    }

    public static class QualitySettings
    {
        static int level = 3;
        static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = Mathf.Clamp(index, 0, names.Length - 1); }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".csv", ".json", ".bytes" };
        static readonly Dictionary<string, TextAsset> loaded = new Dictionary<string, TextAsset>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Only TextAsset loads here; other types give null, where Unity loads any asset.
            if (!systemTypeInstance.IsAssignableFrom(typeof(TextAsset))) return null;
            if (loaded.TryGetValue(path, out TextAsset cached)) return cached;
            foreach (string ext in textExtensions)
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (!File.Exists(file)) continue;
                var t = new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
                loaded[path] = t;
                return t;
            }
            return null;
        }
        public static Object GetBuiltinResource(Type type, string path) { return type.IsAssignableFrom(typeof(Font)) ? new Font(path) : null; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }
}
