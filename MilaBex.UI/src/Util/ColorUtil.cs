/*
 * Compares colors within a tolerance and converts between Unity colors and six-digit RGB hex
 * strings. The object overload accepts Color or Color32 on either side and converts Color32 to
 * Color before comparing channel by channel. Hex conversion ignores alpha in both directions:
 * ColorToColorHex drops it, and TryParseColorHex always produces alpha 1.
 */
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace MilaBex.UI.Util
{
    public static class ColorUtil
    {
        /// <summary>
        /// Matches an optional leading '#' followed by exactly six hex digits. "#FF8000" and
        /// "ff8000" match, while "FFF" and "#FF800080" do not.
        /// </summary>
        private static readonly Regex s_hexColorRegex = new Regex("^#?[a-fA-F0-9]{6}$");

        /// <summary>
        /// Every channel, alpha included, must differ by strictly less than epsilon. A difference
        /// exactly equal to epsilon fails.
        /// </summary>
        public static bool Approximately(Color x, Color y, float epsilon = 1.9531250e-3f)
        {
            return Mathf.Abs(x.r - y.r) < epsilon && Mathf.Abs(x.g - y.g) < epsilon && Mathf.Abs(x.b - y.b) < epsilon && Mathf.Abs(x.a - y.a) < epsilon;
        }

        public static bool Approximately(object oldValue, object newValue)
        {
            // Covers both arguments being null. Two separately boxed equal colors are different
            // references, so they fall through to the value comparison.
            if(object.ReferenceEquals(oldValue,newValue))
            {
                return true;
            }

            Color oldColor, newColor;

            if (oldValue is Color color0)
            {
                oldColor = color0;
            }
            else if (oldValue is Color32 color32_0)
            {
                // The implicit Color32-to-Color conversion divides each byte by 255, so both sides
                // are compared on the 0..1 scale.
                oldColor = color32_0;
            }
            else
            {
                // Null or any other type returns false, unless both arguments were the same
                // reference.
                return false;
            }

            if (newValue is Color color1)
            {
                newColor = color1;
            }
            else if (newValue is Color32 color32_1)
            {
                newColor = color32_1;
            }
            else
            {
                return false;
            }

            return Approximately(oldColor, newColor);
        }

        public static string ColorToColorHex(Color color)
        {
            // See:
            // https://docs.unity3d.com/ja/current/ScriptReference/Color32.html
            // https://docs.unity3d.com/ja/current/ScriptReference/Color.html

            var byteR = Mathf.Round(Mathf.Clamp01(color.r) * byte.MaxValue);
            var byteG = Mathf.Round(Mathf.Clamp01(color.g) * byte.MaxValue);
            var byteB = Mathf.Round(Mathf.Clamp01(color.b) * byte.MaxValue);
            // Each channel is clamped, scaled and rounded. For example, 0.5 gives 127.5, which
            // Mathf.Round rounds to even, so 128 becomes "80", and 1.2 clamps to "FF". The output
            // is uppercase and has no '#'.
            return string.Format("{0:X2}{1:X2}{2:X2}", (byte)byteR, (byte)byteG, (byte)byteB);
        }

        public static bool TryParseColorHex(string colorHex, out Color color)
        {
            // A null string throws from IsMatch instead of returning false.
            if(!s_hexColorRegex.IsMatch(colorHex))
            {
                // On failure the out value is magenta, not a default color.
                color = Color.magenta;
                return false;
            }

            if (colorHex.StartsWith("#"))
            {
                colorHex = colorHex.Substring(1);
            }

            // See: https://docs.microsoft.com/ja-jp/dotnet/api/system.globalization.numberstyles?view=net-5.0

            var r = Mathf.Clamp01(int.Parse(colorHex.Substring(0, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier) / 255.0f);
            // Each pair is parsed as hex and divided by 255. For example, "FF8000" gives r = 1, g
            // ≈ 0.502 and b = 0. Two digits never exceed 255, so Clamp01 leaves these values
            // unchanged.
            var g = Mathf.Clamp01(int.Parse(colorHex.Substring(2, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier) / 255.0f);
            var b = Mathf.Clamp01(int.Parse(colorHex.Substring(4, 2), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier) / 255.0f);
            // The three-argument Color constructor sets alpha to 1.
            color = new Color(r, g, b);
            return true;
        }
    }
}
