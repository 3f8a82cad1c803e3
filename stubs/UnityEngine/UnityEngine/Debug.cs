// Stand-in for the Unity engine's Debug: writes to the console and to Application.consoleLogPath, and raises Application's log events.
using System;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object gate = new object();

        static void Write(LogType type, string message, string stackTrace)
        {
            lock (gate)
            {
                var line = type == LogType.Log ? message : $"{type}: {message}";
                (type == LogType.Log ? Console.Out : Console.Error).WriteLine(line);
                try { File.AppendAllText(Application.consoleLogPath, line + Environment.NewLine + (stackTrace.Length > 0 ? stackTrace + Environment.NewLine : "")); }
                catch (IOException) { }
            }
            Application.RaiseLog(message, stackTrace, type);
        }
        static string Trace() => Environment.StackTrace;
        static string Text(object message) => message?.ToString() ?? "Null";

        /// <summary>
        /// Logs and warnings carry no stack trace here; Unity records one for them by default.
        /// </summary>
        public static void Log(object message) => Write(LogType.Log, Text(message), "");
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, Text(message), "");
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, Text(message), Trace());
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, $"{exception.GetType().FullName}: {exception.Message}", exception.ToString()); // the trace names the inner exceptions, as the player's log does
        /// <summary>
        /// The context is ignored; Unity uses it to point at that object in the Editor.
        /// </summary>
        public static void LogException(Exception exception, Object context) => LogException(exception);
    }
}
