// Stand-in for the Unity engine's Screen, Display and QualitySettings: a window of settable size.

namespace UnityEngine
{
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }

    public static class Screen
    {
        /// <summary>
        /// Width and height can be set here. In Unity they are read-only and change through
        /// Screen.SetResolution.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 96f;
        public static FullScreenMode fullScreenMode { get; set; } = FullScreenMode.Windowed;
        public static bool fullScreen { get => fullScreenMode != FullScreenMode.Windowed; set => fullScreenMode = value ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed; }
    }

    public class Display
    {
        public static Display main { get; } = new Display();
        public int renderingWidth => Screen.width;
        public int renderingHeight => Screen.height;
        public int systemHeight => Screen.height;
        public static Vector3 RelativeMouseAt(Vector3 inputMouseCoordinates) => new Vector3(inputMouseCoordinates.x, inputMouseCoordinates.y, 0);
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }
}
