using UnityEngine;

namespace LuaFramework
{
    /// <summary>How hot-update files are fetched; the server's down_type number.</summary>
    public enum DownloadType
    {
        Http = 0,
        Tcp = 1,
    }

    /// <summary>Settings of the app; config.txt and stored overrides set most of them at start.</summary>
    public static class AppConst
    {
        public static string Channel = string.Empty;
        public static string UpdateChannel = string.Empty;
        public static string ChannelCode = string.Empty;
        public static string ReferenceChannel = string.Empty;
        public static bool LuaBundleMode = false;
        public static bool UpdateMode = false;
        public static bool UpdateCheck = false;
        public static string UpdateUrl = "http://127.0.0.1/";
        public static string CheckStopServerUrl = "http://127.0.0.1/";
        public static bool GM = false;
        public static bool Visitor = false;
        public static string Environment = "PROD";
        public static string VersionFlag = string.Empty;
        public static string ExcuteEnvironment = string.Empty;
        public static bool isReleaseEnvironment = false;
        public static bool EnableInstallApk = true;
        public static bool isDotBeforeLogin = false;
        public static bool isGameDotEnable = true;
        public static string GameIp = "127.0.0.1";
        public static string GamePort = string.Empty;
        public static string WebIp = "127.0.0.1";
        public static string WebPort = string.Empty;
        /// <summary>Hot-update content version, compared with the server's.</summary>
        public static string Version = "1.0.0";
        public static string clientIp = "127.0.0.1";
        public static DownloadType UseDownloadType = DownloadType.Http;
        public static int downloadMergeFile = 0;
        /// <summary>The APK's file name under persistentDataPath.</summary>
        public static string ApkName = "/game.apk";

        /// <summary>The version this build reports.</summary>
        public static string AppVersion
        {
            get { return Application.version; }
        }
    }
}
