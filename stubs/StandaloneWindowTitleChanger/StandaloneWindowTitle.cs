// Stand-in for StandaloneWindowTitleChanger, which sets the title of the player's window: there is no OS window here, so the title is only kept.
using System;
using System.Collections.Generic;

namespace StandaloneWindowTitleChanger
{
    public static class StandaloneWindowTitle
    {
        /// <summary>The last title asked for.</summary>
        public static string Title { get; private set; }

        public static void Change(string newTitle) => Title = newTitle;
    }

    public static class WindowsStandaloneWindowTitle
    {
        /// <summary>The handles of the player's windows: none here.</summary>
        public static List<IntPtr> GetUnityWindowHandles() => new List<IntPtr>();
    }

    public class StandaloneWindowTitleChangeException : Exception
    {
        public enum Error { WindowNotFoundError, ExternalProcessError }

        public Error Cause { get; }
    }
}
