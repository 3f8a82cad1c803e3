using System.Runtime.InteropServices;

namespace UnityTablet {
    public sealed partial class UnityTabletPlugin {
        /// <summary>
        /// The pen pressure read in this frame's Update, from 0 (no contact) to 1; 1 while no pen is in use (a mouse).
        /// </summary>
        public float CurrentPressure { get; private set; }

        [DllImport("UnityTabletPlugin")]
        private static extern void UnityTabletPlugin_InitPlugin();

        [DllImport("UnityTabletPlugin")]
        private static extern void UnityTabletPlugin_DestroyPlugin();

        [DllImport("UnityTabletPlugin")]
        private static extern float UnityTabletPlugin_GetCurrentPressure();
    }
}
