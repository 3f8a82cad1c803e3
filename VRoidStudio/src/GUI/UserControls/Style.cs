/*
 * Passes each shared size, colour and blend on to LayerStyle at the time of reading. Every member
 * is an expression body, so a change in LayerStyle shows at the next read and nothing is cached
 * here.
 */
using MilaBex.UI;
using UnityEngine;

namespace VRoidStudio.GUI.UserControls
{
    /// <summary>
    /// The controls' shared sizes, colours and resources, read from LayerStyle.
    /// </summary>
    static class Style
    {
        public static float SplitterSize => LayerStyle.SplitterSize;
        public static Color CheckBgColor => LayerStyle.CheckBgColor;
        public static Color CheckBgDisableColor => LayerStyle.CheckBgDisableColor;
        public static Color NormalBdColor => LayerStyle.NormalBdColor;
        public static Color NormalBgColor => LayerStyle.NormalBgColor;
        public static Color NormalDarkBdColor => LayerStyle.NormalDarkBdColor;
        public static Color NormalDarkBgColor => LayerStyle.NormalDarkBgColor;
        public static Color NormalLightBdColor => LayerStyle.NormalLightBdColor;
        public static Color NormalLightBgColor => LayerStyle.NormalLightBgColor;
        public static Color PressOverlay => LayerStyle.PressOverlay;
        public static Color TrackBdColor => LayerStyle.TrackBdColor;
        public static Color TrackBgColor => LayerStyle.TrackBgColor;

        public static Color Blend(Color destination, Color source) => LayerStyle.Blend(destination, source);

        /// <summary>
        /// Inside Style this class hides UnityEngine.Resources, so a bare Resources there means
        /// this class.
        /// </summary>
        public static class Resources
        {
            public static BindableResources Value => LayerStyle.Resources.Value;
        }
    }
}
