/*
 * Holds shared sizes and colors for the layer controls, a resource asset loaded on first use, and
 * a helper that composites one color over another. All members are static and read-only, so every
 * user of the class sees the same values.
 */
using System;
using UnityEngine;
using MilaBex.UI;

namespace VRoidStudio.GUI.UserControls
{
    static class LayerStyle
    {
        public static readonly float SplitterSize = 4.0f;
        public static readonly float ToolViewLeftOffset = 15f;
        public static readonly float ToolViewTopOffset = -15f;

        public static readonly Color NormalColor = new Color32(255, 255, 255, 255);
        public static readonly Color HighlightedColor = new Color32(250, 250, 250, 255);
        public static readonly Color PressedColor = new Color32(0x00, 0x96, 0xfa, 0xff);
        public static readonly Color SelectedColor = new Color32(0x00, 0x96, 0xfa, 0xff);
        public static readonly Color DisabledColor = new Color32(0xe5, 0xe5, 0xe5, 0xff);
        /// <summary>
        /// Red and Green have alpha 25 of 255, about 0.1, so they tint what lies beneath them
        /// rather than cover it. Blue, Yellow and Cyan are opaque.
        /// </summary>
        public static readonly Color Red = new Color32(255, 0, 0, 25);
        public static readonly Color Green = new Color32(0, 255, 0, 25);
        public static readonly Color Blue = new Color32(0, 0, 255, 255);
        public static readonly Color Yellow = new Color32(255, 255, 0, 255);
        public static readonly Color Cyan = new Color32(0, 255, 255, 255);

        public static readonly Color CheckBgColor = new Color32(56, 163, 220, 255);
        /// <summary>
        /// Same color as CheckBgColor, but at alpha 50 of 255.
        /// </summary>
        public static readonly Color CheckBgDisableColor = new Color32(56, 163, 220, 50);
        /// <summary>
        /// Unlike the opaque background and border colors, the overlays are partly transparent:
        /// DisabledOverlay 128, OverOverlay 25 and PressOverlay 76, out of 255.
        /// </summary>
        public static readonly Color DisabledOverlay = new Color32(104, 117, 126, 128);
        public static readonly Color NormalBdColor = new Color32(49, 55, 58, 255);
        public static readonly Color NormalBgColor = new Color32(77, 85, 91, 255);
        public static readonly Color NormalDarkBdColor = new Color32(47, 52, 55, 255);
        public static readonly Color NormalDarkBgColor = new Color32(70, 78, 83, 255);
        public static readonly Color NormalFgColor = new Color32(201, 204, 207, 255);
        public static readonly Color NormalLightBdColor = new Color32(51, 57, 61, 255);
        public static readonly Color NormalLightBgColor = new Color32(84, 93, 99, 255);
        public static readonly Color OverFgColor = new Color32(241, 243, 244, 255);
        public static readonly Color OverOverlay = new Color32(203, 235, 255, 25);
        public static readonly Color PanelBackgroundColor = new Color32(63, 68, 73, 255);
        public static readonly Color PressOverlay = new Color32(71, 172, 235, 76);
        public static readonly Color TrackBdColor = new Color32(46, 52, 56, 255);
        public static readonly Color TrackBgColor = new Color32(56, 61, 66, 255);
        public static readonly Color TrackDarkBdColor = new Color32(44, 49, 53, 255);
        public static readonly Color TrackLightBdColor = new Color32(46, 51, 56, 255);

        /// <summary>
        /// Loaded on the first read of Value from an asset named "BindableResources" in a Resources
        /// folder, and Lazy keeps this to one load. If no such asset exists, Load returns null and
        /// so does Value.
        /// </summary>
        public static readonly Lazy<BindableResources> Resources = new Lazy<BindableResources>(LoadResources);

        static BindableResources LoadResources()
        {
            return UnityEngine.Resources.Load<BindableResources>("BindableResources");
        }

        /// <summary>
        /// Composites source over destination with straight, not premultiplied, alpha. The
        /// destination keeps only the share of its alpha that the source lets through, and each
        /// channel is the alpha-weighted mean of the two colors.
        /// </summary>
        public static Color Blend(Color destination, Color source)
        {
            // https://en.wikipedia.org/wiki/Alpha_compositing#Alpha_blending
            var remainAlpha = destination.a * (1 - source.a);
            // Example: opaque white under Red (alpha 25/255 ≈ 0.098) gives remainAlpha 0.902 and
            // outputAlpha 1.0, so R = (0.902 + 0.098) / 1 = 1 and G = B = 0.902 / 1 = 0.902, a
            // faint pink.
            var outputAlpha = remainAlpha + source.a;

            var outputR = (destination.r * remainAlpha + source.r * source.a) / outputAlpha;
            var outputG = (destination.g * remainAlpha + source.g * source.a) / outputAlpha;
            var outputB = (destination.b * remainAlpha + source.b * source.a) / outputAlpha;

            return new Color(outputR, outputG, outputB, outputAlpha);
        }
    }
}
