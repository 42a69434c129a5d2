// Stand-in for the Unity engine: Application (level loading at the end of the frame, paths, platform, screenshots).
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian,
        Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish,
        Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// Fixed false, unlike Unity, which gives true when running inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static string loadedLevelName { get { return EngineHost.levelName; } }
        /// <summary>
        /// The device's language: the neutral language of the machine's UI culture, Unknown where the enum has none.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                while (!culture.Parent.Equals(CultureInfo.InvariantCulture)) culture = culture.Parent;
                SystemLanguage language;
                return Enum.TryParse(culture.EnglishName, out language) ? language : SystemLanguage.Unknown;
            }
        }
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(EngineHost.PersistentDataPath); return EngineHost.PersistentDataPath; }
        }

        /// <summary>
        /// The name is only stored and never checked, unlike Unity, which reports an error for a
        /// level that is not in the build.
        /// </summary>
        public static void LoadLevel(string name) { EngineHost.pendingLoad = name; }
        /// <summary>
        /// Only prints the address, unlike Unity, which opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) { EngineHost.Output.WriteLine("open url " + url); }

        /// <summary>
        /// Never gives ReachableViaCarrierDataNetwork, which Unity reports on mobile data. A host
        /// override comes first; otherwise any interface that is up and not loopback counts as
        /// local network.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                if (EngineHost.Reachability.HasValue) return EngineHost.Reachability.Value;
                try
                {
                    foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                        if (n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                            return NetworkReachability.ReachableViaLocalAreaNetwork;
                }
                catch (NetworkInformationException) { }
                return NetworkReachability.NotReachable;
            }
        }

        /// <summary>
        /// Writes a blank 1 by 1 PNG, unlike Unity, which saves the rendered screen.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            string path = Path.Combine(persistentDataPath, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Png.Blank(1, 1));
        }
    }

    internal static class Png
    {
        static uint[] table;

        internal static byte[] Blank(int width, int height)
        {
            var raw = new byte[(width * 4 + 1) * height];
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) zs.Write(raw, 0, raw.Length);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            var ihdr = new byte[13];
            Put(ihdr, 0, (uint)width); Put(ihdr, 4, (uint)height);
            ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr);
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        internal static bool Size(byte[] data, out int width, out int height)
        {
            width = height = 0;
            if (data == null || data.Length < 24 || data[0] != 137 || data[1] != 80 || data[2] != 78 || data[3] != 71) return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }

        static void Put(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Put(head, 0, (uint)data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            s.Write(head, 0, 8);
            s.Write(data, 0, data.Length);
            uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), data, 0, data.Length) ^ 0xFFFFFFFF;
            var tail = new byte[4];
            Put(tail, 0, crc);
            s.Write(tail, 0, 4);
        }

        static uint Crc(uint c, byte[] b, int from, int count)
        {
            if (table == null)
            {
                table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint v = n;
                    for (int k = 0; k < 8; k++) v = (v & 1) != 0 ? 0xEDB88320 ^ (v >> 1) : v >> 1;
                    table[n] = v;
                }
            }
            for (int i = from; i < from + count; i++) c = table[(c ^ b[i]) & 0xFF] ^ (c >> 8);
            return c;
        }
    }
}
