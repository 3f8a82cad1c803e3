// Stand-in for the Unity engine's Application: paths are real folders under dataRoot; Quit is honoured by StandIn.Engine.Run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum SystemLanguage { English = 10, Japanese = 22, Unknown = 42 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        // Settable by the host or a test; Unity sets them from the build.
        public static string dataRoot { get; set; } = Path.Combine(Path.GetTempPath(), "UnityStandIn");
        public static string productName { get; set; } = "Studio";
        public static string companyName { get; set; } = "DefaultCompany";
        public static string version { get; set; } = "1.0.0";
        public static RuntimePlatform platform { get; set; } =
            RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
            : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage { get; set; } =
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese
            : CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" ? SystemLanguage.English : SystemLanguage.Unknown;
        public static bool isPlaying { get; internal set; } = true;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;

        static string Folder(params string[] parts)
        {
            var path = Path.Combine(dataRoot, Path.Combine(parts));
            Directory.CreateDirectory(path);
            return path.Replace('\\', '/');
        }
        public static string dataPath => Folder(productName + "_Data");
        static string streamingAssets;
        /// <summary>
        /// Unity's streamingAssetsPath is read-only; this setter lets a host point it elsewhere,
        /// and null falls back to the folder under the data folder.
        /// </summary>
        public static string streamingAssetsPath { get => streamingAssets ?? Folder(productName + "_Data", "StreamingAssets"); set => streamingAssets = value; }
        public static string persistentDataPath => Folder("persistent", companyName, productName);
        public static string temporaryCachePath => Folder("cache", companyName, productName);
        public static string consoleLogPath => Path.Combine(Folder("logs"), "Player.log").Replace('\\', '/');

        public static readonly List<string> openedURLs = new List<string>();
        /// <summary>
        /// URLs are only recorded here, not opened in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) => openedURLs.Add(url);

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceivedThreaded?.Invoke(condition, stackTrace, type);
            if (Engine.OnMainThread) logMessageReceived?.Invoke(condition, stackTrace, type);
            else Engine.Post(() => logMessageReceived?.Invoke(condition, stackTrace, type));
        }

        public static event Func<bool> wantsToQuit;
        public static event Action quitting;
        internal static bool quitRequested;
        public static void Quit() => quitRequested = true;
        internal static bool AllowQuit()
        {
            if (wantsToQuit == null) return true;
            foreach (Func<bool> f in wantsToQuit.GetInvocationList()) if (!f()) return false;
            return true;
        }
        internal static void RaiseQuitting() => quitting?.Invoke();
        internal static void ResetQuit() { quitRequested = false; isPlaying = true; wantsToQuit = null; quitting = null; }
    }
}
