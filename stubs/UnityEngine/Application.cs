// Stand-in for the Unity engine (UnityEngine): Application (data folders under the loop's root, Quit, levels) and Debug.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        static LogCallback s_logCallback;

        /// <summary>Folders under the root given to PlayerLoop.Init: root/Data, root/Data/StreamingAssets, root/Persistent.</summary>
        public static string dataPath { get; private set; } = string.Empty;
        public static string streamingAssetsPath { get; private set; } = string.Empty;
        public static string persistentDataPath { get; private set; } = string.Empty;
        public static RuntimePlatform platform { get { return RuntimePlatform.WindowsPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static string loadedLevelName { get; internal set; } = string.Empty;
        public static int targetFrameRate { get; set; } = -1;
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        internal static void SetRoot(string rootFolder)
        {
            string root = Path.GetFullPath(rootFolder).Replace('\\', '/').TrimEnd('/');
            dataPath = root + "/Data";
            streamingAssetsPath = dataPath + "/StreamingAssets";
            persistentDataPath = root + "/Persistent";
            Directory.CreateDirectory(streamingAssetsPath);
            Directory.CreateDirectory(persistentDataPath);
        }

        internal static void ResetState()
        {
            loadedLevelName = string.Empty;
            targetFrameRate = -1;
            backgroundLoadingPriority = ThreadPriority.Normal;
            s_logCallback = null;
        }

        /// <summary>Ends PlayerLoop.Run after the current frame.</summary>
        public static void Quit() { PlayerLoop.QuitRequested = true; }
        /// <summary>Loads the level at the end of the frame: every root object not kept by DontDestroyOnLoad is destroyed.</summary>
        public static AsyncOperation LoadLevelAsync(string name) { return PlayerLoop.RequestLevel(name); }
        /// <summary>No browser: the URL is only written to the console.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        public static void RegisterLogCallback(LogCallback handler) { s_logCallback = handler; }

        internal static void Log(string message, string stackTrace, LogType type)
        {
            Console.WriteLine(type == LogType.Log ? message : type + ": " + message + (string.IsNullOrEmpty(stackTrace) ? string.Empty : Environment.NewLine + stackTrace));
            LogCallback cb = s_logCallback;
            if (cb != null) { cb(message, stackTrace, type); }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Application.Log(Text(message), string.Empty, LogType.Log); }
        public static void LogWarning(object message) { Application.Log(Text(message), string.Empty, LogType.Warning); }
        public static void LogError(object message) { Application.Log(Text(message), string.Empty, LogType.Error); }
        /// <summary>An exception thrown through reflection is logged as its cause, as Unity's messages show it.</summary>
        public static void LogException(Exception exception)
        {
            while (exception is System.Reflection.TargetInvocationException && exception.InnerException != null) { exception = exception.InnerException; }
            Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty, LogType.Exception);
        }
        /// <summary>Nothing is drawn.</summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
    }

    /// <summary>Numbered as in Unity: the game uses the number as its language ID.</summary>
    public enum SystemLanguage
    {
        English = 10,
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2,
    }

    public enum ThreadPriority
    {
        Low = 0,
        Normal = 2,
    }

    public enum LogType
    {
        Error = 0,
        Warning = 2,
        Log = 3,
        Exception = 4,
    }
}
