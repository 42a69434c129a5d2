// Stand-in for the Unity engine: the player loop the host drives (scenes, frames, lifecycle messages, destroys, level loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

#pragma warning disable SYSLIB0050
namespace UnityEngine
{
    public static class EngineHost
    {
        public static Action<string> SceneBuilder;
        public static TextWriter Output = Console.Out;
        public static List<Exception> Exceptions = new List<Exception>();
        public static string PersistentDataPath = DefaultDataPath();
        public static NetworkReachability? Reachability;       // when set (by tests), answers in place of the machine's interfaces
        public static bool Building { get; private set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> queue = new List<MonoBehaviour>();
        internal static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Component> ticking = new List<Component>();
        static readonly List<string> levels = new List<string>();
        internal static string pendingLoad, levelName = "";
        internal static int levelIndex, frameCount;
        internal static double time, realtime;
        internal static float deltaTime, unscaledDeltaTime, timeScale = 1f;
        internal static System.Random rng = new System.Random(0);
        internal static string guiPress;
        internal static bool guiPressed;

        static string DefaultDataPath()
        {
            string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
            return string.IsNullOrEmpty(p)
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-player") : p;
        }

        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); queue.Clear(); pendingDestroy.Clear(); invokes.Clear(); ticking.Clear();
            Coroutine.all.Clear(); levels.Clear();
            pendingLoad = null; levelName = ""; levelIndex = 0; frameCount = 0;
            time = realtime = 0; deltaTime = unscaledDeltaTime = 0; timeScale = 1f;
            PlayerPrefs.Drop(); Reachability = null;
            Exceptions.Clear();
            rng = new System.Random(0);
            guiPress = null; Building = false;
            AudioListener.pause = false; AudioListener.volume = 1f;
            QualitySettings.SetQualityLevel(3);
        }

        public static GameObject CreatePrefab(string name)
        {
            var g = new GameObject(name);
            MakeAsset(g);
            return g;
        }

        /// <summary>
        /// Frames advance a fixed 1/30 s of game time, whatever the wall-clock time, unlike Unity,
        /// which measures deltaTime between real frames; for example Run(1f) gives Math.Ceiling(30
        /// − 1e-6) = 30 frames, and the 1e-6 keeps float rounding just above a whole number from
        /// adding an extra frame.
        /// </summary>
        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds * 30 - 1e-6);
            for (int i = 0; i < n; i++) Frame(1f / 30f);
        }

        /// <summary>
        /// A frame here sends only Start, Update, LateUpdate and OnGUI, besides running invokes,
        /// coroutines, ticking components and due destroys; there is no FixedUpdate or physics
        /// step, unlike Unity.
        /// </summary>
        public static void Frame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtime += dt;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (Runs(b) && b.awoken && !b.started) { b.started = true; Send(b, "Start"); }
            Phase("Update");
            ProcessInvokes();
            Coroutine.Process();
            foreach (Component c in ticking.ToArray()) if (c.destroyed || !c.Tick()) ticking.Remove(c);
            Phase("LateUpdate");
            // OnGUI is sent once per frame here, while Unity sends it at least twice per frame (a
            // layout pass and a repaint pass) and again for each input event.
            Phase("OnGUI");
            var due = pendingDestroy.FindAll(kv => time + 1e-6 >= kv.Value);
            pendingDestroy.RemoveAll(kv => time + 1e-6 >= kv.Value);
            foreach (var kv in due) DestroyNow(kv.Key);
            if (pendingLoad != null) LoadLevelNow(pendingLoad);
        }

        static void Phase(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (b.started && Runs(b)) Send(b, message);
        }

        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.m_enabled && b.go.activeInHierarchy; }

        static void ProcessInvokes()
        {
            foreach (Invocation v in invokes.ToArray())
            {
                while (invokes.Contains(v) && time + 1e-6 >= v.due)
                {
                    if (v.owner.destroyed || !v.owner.go.activeInHierarchy) { invokes.Remove(v); break; }
                    if (v.rate < 0) invokes.Remove(v);
                    else v.due += v.rate > 0 ? v.rate : 1e-9;
                    Call(v.owner, v.method, null);
                    if (v.rate <= 0) break;
                }
            }
        }

        public static bool PressGui(string label)
        {
            guiPress = label; guiPressed = false;
            try { Phase("OnGUI"); }
            finally { guiPress = null; }
            return guiPressed;
        }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) if (!b.destroyed) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void LoadLevelNow(string name)
        {
            pendingLoad = null;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.tr.m_parent == null && !g.kept) DestroyNow(g);
            MonoBehaviour[] survivors = behaviours.ToArray();
            if (!levels.Contains(name)) levels.Add(name);
            levelName = name;
            levelIndex = levels.IndexOf(name);
            Building = true;
            try { SceneBuilder?.Invoke(name); }
            finally { Building = false; }
            MonoBehaviour[] q = queue.ToArray();
            queue.Clear();
            foreach (MonoBehaviour b in q) b.queued = false;
            foreach (MonoBehaviour b in q) if (!b.destroyed && !b.go.isAsset && b.go.activeInHierarchy) Activate(b);
            foreach (MonoBehaviour b in survivors)
                if (!b.destroyed && b.go.activeInHierarchy) Send(b, "OnLevelWasLoaded", levelIndex);
        }

        // ---- lifecycle ----

        internal static void Register(MonoBehaviour b)
        {
            if (b.go.isAsset) return;
            behaviours.Add(b);
            if (Building) { b.queued = true; queue.Add(b); }
            else if (b.go.activeInHierarchy) Activate(b);
        }

        internal static void RegisterTree(GameObject root)
        {
            var list = new List<GameObject>();
            Collect(root, list);
            objects.AddRange(list);
            foreach (GameObject g in list)
                foreach (Component c in g.components)
                    if (c is MonoBehaviour b)
                    {
                        behaviours.Add(b);
                        if (Building) { b.queued = true; queue.Add(b); }
                    }
            if (!Building && root.activeInHierarchy) Propagate(root, true);
        }

        static void Collect(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (Transform c in g.tr.m_children) Collect(c.go, into);
        }

        static void Activate(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (!b.destroyed && b.m_enabled && !b.enableNotified && b.go.activeInHierarchy)
            {
                b.enableNotified = true;
                Send(b, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour b)
        {
            if (!b.enableNotified) return;
            b.enableNotified = false;
            Send(b, "OnDisable");
        }

        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (b.destroyed || b.queued || b.go.isAsset || !b.go.activeInHierarchy) return;
            if (b.m_enabled) Activate(b); else Disable(b);
        }

        internal static void ActiveChanged(GameObject g, bool was)
        {
            if (!g.isAsset && !g.destroyed && g.activeInHierarchy != was) Propagate(g, !was);
        }

        static void Propagate(GameObject g, bool active)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed || b.queued) continue;
                if (active) Activate(b);
                else { Disable(b); Coroutine.StopWhere(x => (object)x.owner == b); }
            }
            foreach (Transform ch in g.tr.m_children.ToArray()) if (ch.go.m_active) Propagate(ch.go, active);
        }

        internal static void MakeAsset(GameObject root)
        {
            var list = new List<GameObject>();
            Collect(root, list);
            foreach (GameObject g in list) g.isAsset = true;
            objects.RemoveAll(g => g.isAsset);
            behaviours.RemoveAll(b => b.go.isAsset);
            queue.RemoveAll(b => b.go.isAsset);
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.IsNull(o)) return;
            if (o is GameObject g)
            {
                var list = new List<GameObject>();
                Collect(g, list);
                var bs = new List<MonoBehaviour>();
                foreach (GameObject x in list) foreach (Component c in x.components) if (c is MonoBehaviour b) bs.Add(b);
                if (!g.isAsset)
                {
                    foreach (MonoBehaviour b in bs) { Disable(b); Coroutine.StopWhere(x => (object)x.owner == b); }
                    foreach (MonoBehaviour b in bs) if (b.awoken) Send(b, "OnDestroy");
                }
                foreach (GameObject x in list)
                {
                    x.destroyed = true;
                    foreach (Component c in x.components) c.destroyed = true;
                }
                if (g.tr.m_parent != null) g.tr.m_parent.m_children.Remove(g.tr);
                objects.RemoveAll(x => x.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                queue.RemoveAll(b => b.destroyed);
            }
            else if (o is Transform)
                Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && !c.go.isAsset)
                {
                    Disable(b);
                    Coroutine.StopWhere(x => (object)x.owner == b);
                    if (b.awoken) Send(b, "OnDestroy");
                }
                c.go.components.Remove(c);
                c.destroyed = true;
                behaviours.RemoveAll(x => x.destroyed);
                queue.RemoveAll(x => x.destroyed);
            }
            else o.destroyed = true;
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), List<MethodInfo>> methodCache = new Dictionary<(Type, string), List<MethodInfo>>();

        internal static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            if (!methodCache.TryGetValue((type, name), out List<MethodInfo> found))
            {
                found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) found.Add(m);
                methodCache[(type, name)] = found;
            }
            foreach (MethodInfo m in found) if ((m.GetParameters().Length == 1) == withArg) return m;
            return found.Count > 0 ? found[0] : null;
        }

        static void Send(MonoBehaviour b, string message) { Send(b, message, null); }
        static void Send(MonoBehaviour b, string message, object arg)
        {
            MethodInfo m = FindMethod(b.GetType(), message, arg != null);
            if (m != null) Call(b, m, arg);
        }

        internal static object Call(MonoBehaviour b, MethodInfo m, object arg, bool startCoroutines = true)
        {
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { Coerce(arg, ps[0].ParameterType) };
                object r = m.Invoke(b, args);
                if (startCoroutines && r is IEnumerator e) b.StartCoroutine(e);
                return r;
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        static object Coerce(object v, Type t)
        {
            if (v == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Exceptions.Add(e);
            Output.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
            if (e.StackTrace != null) Output.WriteLine("  " + e.StackTrace.Split('\n')[0].Trim());
        }

        // ---- serialization defaults ----

        internal static bool IsSerializableData(Type t)
        {
            return (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t)
                && !typeof(Object).IsAssignableFrom(t) && !t.IsPrimitive && !t.IsEnum
                && (t.Namespace == null || !t.Namespace.StartsWith("System"));
        }

        internal static void FillDefaults(object obj, int depth)
        {
            for (Type t = obj.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false))) continue;
                    Type ft = f.FieldType;
                    if (typeof(Object).IsAssignableFrom(ft)) continue;
                    object v = f.GetValue(obj);
                    if (v == null)
                    {
                        if (ft == typeof(string)) v = "";
                        else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                        else if (depth < 7 && ft.IsClass && !ft.IsAbstract && IsSerializableData(ft))
                        {
                            v = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null
                                ? Activator.CreateInstance(ft, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ft);
                            FillDefaults(v, depth + 1);
                        }
                        else continue;
                        f.SetValue(obj, v);
                    }
                    else if (depth < 7 && IsSerializableData(ft) && !(v is string))
                    {
                        FillDefaults(v, depth + 1);
                        if (ft.IsValueType) f.SetValue(obj, v);
                    }
                }
        }
    }
}
