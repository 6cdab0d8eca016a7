// Stand-in for the Unity engine (UnityEngine): Screen (a fixed 1280x720), SystemInfo, and Input with no touch or mouse, and the keys the device presses.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static int sleepTimeout { get; set; }
        /// <summary>Only the reported size changes.</summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
        internal static void ResetSize() { width = 1280; height = 720; sleepTimeout = 0; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "PC"; } }
        public static string deviceUniqueIdentifier { get { return "0123456789abcdef0123456789abcdef01234567"; } }
        public static int systemMemorySize { get { return 4096; } }
    }

    /// <summary>No touches or mouse buttons, the mouse at the origin; a key is down for the one frame after the device presses it (PressKey).</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
        /// <summary>The device presses the key: GetKeyDown answers true for it during the next frame, which releases it.</summary>
        public static void PressKey(KeyCode key) { s_keysDown.Add(key); }
        internal static void ReleaseKeys() { s_keysDown.Clear(); }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
    }

    public enum KeyCode
    {
        Escape = 27,
    }
}
