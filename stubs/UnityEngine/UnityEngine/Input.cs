// Stand-in for the Unity engine's Input, KeyCode, Touch, Cursor and the clipboard: state that the host or a test sets.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keys, mouse position, scroll, typed text and touches are plain state that a host or test
    /// writes. SetKey records the press or release edges, and EndFrame clears them after one frame
    /// together with scroll and typed text.
    /// </summary>
    public enum KeyCode
    {
        None = 0, Delete = 127, Escape = 27, Space = 32, Minus = 45, Semicolon = 59, Equals = 61,
        B = 98, C = 99, D = 100, E = 101, H = 104, L = 108, R = 114, S = 115, T = 116, W = 119,
        Keypad1 = 257, Keypad2 = 258, Keypad3 = 259, Keypad4 = 260, Keypad6 = 262, Keypad7 = 263, Keypad8 = 264, Keypad9 = 265,
        KeypadMinus = 269, KeypadPlus = 270, UpArrow = 273, DownArrow = 274,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
        RightCommand = 309, LeftCommand = 310, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>
        /// In this stub touches is a writable list; in Unity, Input.touches is a read-only Touch
        /// array.
        /// </summary>
        public static readonly List<Touch> touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static string inputString { get; set; } = "";

        // Presses or releases a key (or Mouse0 + n) as of the next frame; the down/up edge lasts one frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed ? held.Add(key) : held.Remove(key)) (pressed ? down : up).Add(key);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool anyKey => held.Count > 0;
        public static bool anyKeyDown => down.Count > 0;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        internal static void EndFrame() { down.Clear(); up.Clear(); mouseScrollDelta = Vector2.zero; inputString = ""; }
        internal static void Reset() { EndFrame(); held.Clear(); touches.Clear(); mousePosition = Vector3.zero; }
    }

    public enum CursorMode { Auto, ForceSoftware }
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static Texture2D texture { get; private set; }
        public static Vector2 hotspot { get; private set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { Cursor.texture = texture; Cursor.hotspot = hotspot; }
    }

    public class GUIUtility
    {
        /// <summary>
        /// This stub keeps the text in memory only; Unity's systemCopyBuffer reads and writes the
        /// system clipboard.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
    }
}
