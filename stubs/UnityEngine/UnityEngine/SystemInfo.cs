// Stand-in for the Unity engine's SystemInfo: read from the running machine.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceModel => Environment.MachineName;
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string processorType => $"{RuntimeInformation.ProcessArchitecture} x{Environment.ProcessorCount}";
        public static string graphicsDeviceName => "Null Device";
        public static int systemMemorySize { get; set; } = 16384;
    }
}
