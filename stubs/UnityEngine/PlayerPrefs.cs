// Stand-in for the Unity engine: PlayerPrefs, kept in memory and saved to PlayerPrefs.txt in persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Not part of Unity's PlayerPrefs: forgets the cached entries so the next access reloads them
    /// from the file, losing any value set since the last Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;

        static string FilePath { get { return Path.Combine(EngineHost.PersistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> D
        {
            get
            {
                if (data != null) return data;
                data = new Dictionary<string, object>();
                if (!File.Exists(FilePath)) return data;
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    string[] p = line.Split('\t');
                    if (p.Length != 3) continue;
                    string k = Unescape(p[1]), v = Unescape(p[2]);
                    if (p[0] == "i") data[k] = int.Parse(v, CultureInfo.InvariantCulture);
                    else if (p[0] == "f") data[k] = float.Parse(v, CultureInfo.InvariantCulture);
                    else data[k] = v;
                }
                return data;
            }
        }

        internal static void Drop() { data = null; }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var kv in D)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
                sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
            }
            Directory.CreateDirectory(EngineHost.PersistentDataPath);
            File.WriteAllText(FilePath, sb.ToString());
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length)
                {
                    char n = s[++i];
                    sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
                }
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static void SetInt(string key, int value) { D[key] = value; }
        public static void SetFloat(string key, float value) { D[key] = value; }
        public static void SetString(string key, string value) { D[key] = value ?? ""; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return D.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue) { return D.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return D.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void DeleteAll()
        {
            data = new Dictionary<string, object>();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }
    }
}
