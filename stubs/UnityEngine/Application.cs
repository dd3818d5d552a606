// Stand-in for the Unity engine: Application, Screen, Input, SystemInfo and Debug, with host-settable values.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }
    /// <summary>
    /// NotReachable, which Unity numbers 0, is absent here, so a zero NetworkReachability has no
    /// name.
    /// </summary>
    public enum NetworkReachability { ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    /// <summary>
    /// Only three members here, with Log as 1 and Exception as 2; Unity's LogType also has Assert
    /// and Warning and numbers Error 0, Log 3 and Exception 4, so casts to or from int differ.
    /// </summary>
    public enum LogType { Error, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

        public static event LogCallback logMessageReceived;

        // Host settings (settable here; the engine reads them from the device).
        public static string streamingAssetsPath, persistentDataPath;
        public static RuntimePlatform platform;
        public static NetworkReachability internetReachability;
        public static string version;
        public static int targetFrameRate;
                /// Set by Quit(); the host stops its frame loop when it sees it.
        public static bool quitRequested;
        /// The last URL given to OpenURL.
        public static string lastOpenedURL;

        static Application() { ResetSettings(); }
        internal static void ResetSettings()
        {
            string tmp = Path.Combine(Path.GetTempPath(), "engine-standin");
            streamingAssetsPath = Path.Combine(tmp, "StreamingAssets");
            persistentDataPath = Path.Combine(tmp, "persistent");
            platform = RuntimePlatform.LinuxPlayer;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            version = "1.0";
            targetFrameRate = -1;
            quitRequested = false; lastOpenedURL = null;
            logMessageReceived = null;
            Screen.width = 1280; Screen.height = 720; Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Screen.autorotateToPortrait = Screen.autorotateToPortraitUpsideDown = true;
            Input.mousePosition = Vector3.zero;
            SystemInfo.supportedTextureFormats.Clear();
        }

        /// <summary>
        /// Only raises the flag and returns; in a built player Unity's Quit ends the application.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        /// <summary>
        /// Logs and records the URL instead of opening it, which Unity does through the system's
        /// browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); lastOpenedURL = url; }

        internal static void Raise(string condition, string stackTrace, LogType type)
        {
            var h = logMessageReceived;
            if (h != null) h(condition, stackTrace, type);
        }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 1280, height = 720, sleepTimeout = SleepTimeout.SystemSetting;
        public static bool autorotateToPortrait = true, autorotateToPortraitUpsideDown = true;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public enum TextureFormat { ASTC_RGBA_8x8 = 57 }
    public static class SystemInfo
    {
        /// Texture formats the host's GPU supports (none by default: there is no GPU here).
        public static HashSet<TextureFormat> supportedTextureFormats = new HashSet<TextureFormat>();
        public static bool SupportsTextureFormat(TextureFormat format) { return supportedTextureFormats.Contains(format); }
    }

    public static class Debug
    {
        static void Write(LogType type, string msg, string stack)
        {
            Console.WriteLine(type == LogType.Log ? msg : type + ": " + msg);
            Application.Raise(msg, stack, type);
        }
        static string Stack() { return new System.Diagnostics.StackTrace(2, false).ToString(); }
        public static void Log(object message) { Write(LogType.Log, message == null ? "Null" : message.ToString(), Stack()); }
        public static void LogError(object message) { Write(LogType.Error, message == null ? "Null" : message.ToString(), Stack()); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), Stack()); }
        public static void LogException(Exception e) { Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? ""); }
    }

    /// Stored settings: a dictionary kept in a file under persistentDataPath, read lazily, written on Save().
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> prefs;
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
        static Dictionary<string, string> P
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var p = line.Split('\t');
                        if (p.Length != 3) continue;
                        prefs[Uri.UnescapeDataString(p[1])] = Uri.UnescapeDataString(p[2]);
                    }
                return prefs;
            }
        }
        public static void SetString(string key, string value) { P[key] = value; }
        public static string GetString(string key, string defaultValue = "") { string v; return P.TryGetValue(key, out v) ? v : defaultValue; }
        public static bool HasKey(string key) { return P.ContainsKey(key); }
        public static void DeleteKey(string key) { P.Remove(key); }
        public static void DeleteAll() { P.Clear(); }
        /// <summary>
        /// The file is written only by this call; Unity also saves PlayerPrefs by itself when the
        /// application quits, and Quit here does not.
        /// </summary>
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var kv in P) lines.Add("s\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, lines);
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    /// <summary>
    /// The tooltip text is dropped; Unity's TooltipAttribute keeps it in a tooltip field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        internal Type m_Type0;
        /// <summary>
        /// Takes one type only; Unity's RequireComponent also has constructors for two and three
        /// types.
        /// </summary>
        public RequireComponent(Type t) { m_Type0 = t; }
    }
}
