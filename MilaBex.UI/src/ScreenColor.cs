/*
 * Stores a color as three floats on a 0–255 scale and converts it to a Unity Color, a hex string
 * and HSV (hue in degrees, saturation and value from 0 to 1). Instances come from the three
 * factories. FromHsv also stores its hue in a static field, and RGB2HSVConverter returns that hue
 * whenever saturation or value is zero, so gray and black keep the last hue chosen. Equals and the
 * operators compare channels exactly, while IsSameColor allows a difference of 0.001 per channel.
 */
using System;
using UnityEngine;

namespace MilaBex.UI
{
    [Serializable]
    public struct ScreenColor : IEquatable<ScreenColor>
    {
        [SerializeField]
        private float _r;
        [SerializeField]
        private float _g;
        [SerializeField]
        private float _b;
        
        public float R { get { return _r; } private set { _r = value; } }

        public float G { get { return _g; } private set { _g = value; } }

        public float B { get { return _b; } private set { _b = value; } }

        public UnityEngine.Color Color
        {
            get {
                // Each channel is divided by 255 to give Unity's 0–1 range; for example R=255,
                // G=128, B=0 becomes (1, about 0.502, 0).
                return new Color(R / 255, G / 255, B / 255);
            }
        }

        /// <summary>
        /// H,S,V : [h=0~360, s=0~1, v=0~1] 
        /// </summary>
        public float[] HSV
        {
            get {
                return getHSV();
            }
        }

        /// <summary>
        /// HSVのHが同じだともう一度クリックしても再描画されないので変えるために必要なハック
        /// </summary>
        private static float preHue { get; set; }

        /// <summary>
        /// Tolerance for IsSameColor on each channel, measured on the 0–255 scale.
        /// </summary>
        const float epsilon = 0.001f;

        /// <summary>
        /// focus以外のViewにbindするプロパティ
        /// </summary>
        public string HexColor
        {
            get {
                return getHexColor();
            }
        }

        /// <summary>
        /// Hue -> {R,G,B}
        /// </summary>
        static float[] HSV2RGBConverter(float hue, float saturation, float value)
        {
            // Works on the 0–255 scale. max is the brightest channel, min the darkest, and the
            // 60-degree sector the hue falls in decides which channel ramps between them. For
            // example h=30, s=1, v=1 gives max 255 and min 0, and returns {255, 127.5, 0}.
            float max = value * 255;
            float min = max - saturation * max;
            float diff = max - min;
        
            if (hue <= 60)
            {
                return new float[]{max, hue / 60 * diff + min, min};
            }
            else if (hue <= 120)
            {
                return new float[]{(120 - hue) / 60 * diff + min, max, min};
            }
            else if (hue <= 180)
            {
                return new float[]{min, max, (hue - 120) / 60 * diff + min};
            }
            else if (hue <= 240)
            {
                return new float[]{min, (240 - hue) / 60 * diff + min, max};
            }
            else if (hue <= 300)
            {
                return new float[]{(hue - 240)/60 * diff + min, min, max};
            }
            else
            {
                // Hues above 300 land here. Hue 360 returns {max, min, min}, the same result as
                // hue 0.
                return new float[]{max, min, (360 - hue) / 60 * diff + min};
            }
        }

        /// <summary>
        /// RGB -> {H,S,V}
        /// </summary>
        static float[] RGB2HSVConverter(float r, float g, float b)
        {
            // The hue formula depends on which channel is the largest. Red is tested first, so
            // when two channels tie for the maximum the earlier branch wins. For example r=255,
            // g=128, b=0 gives diff 255, hue 60*128/255 ≈ 30.1, saturation 1 and value 1.
            float max = Math.Max(r, Math.Max(g, b));
            float min = Math.Min(r, Math.Min(g, b));
            float hue = 0f;
            float saturation = 0f;

            float diff = max - min;
            if (diff != 0)
            {
                if (IsApproximatelyEqual(max, r, 1E-05))
                {
                    hue = 60f * ((g - b) / diff);
                }
                else if (IsApproximatelyEqual(max, g, 1E-05))
                {
                    hue = 60f * ((b - r) / diff) + 120;
                }
                else
                {
                    hue = 60f * ((r - g) / diff) + 240;
                }

                saturation = diff / max;
            }

            // The red branch gives a negative hue when b is greater than g; adding 360 brings it
            // back into 0–360.
            if (hue < 0)
            {
                hue += 360;
            }

            float value = max / 255;

            // Gray (saturation 0) and black (value 0) have no hue of their own, so the hue last
            // passed to FromHsv is returned in its place. That value is 0 until FromHsv has run.
            if (saturation.Equals(0) || value.Equals(0))
            {
                return new float[]{preHue, saturation, value};
            }
            else
            {
                return new float[]{hue, saturation, value};
            }
        }

        /// <summary>
        /// RGBからHex文字列に変換
        /// </summary>
        string getHexColor()
        {
            // The cast to Color32 turns each 0–1 channel into a byte, and X2 writes two uppercase
            // hex digits; for example R=255, G=128, B=0 gives "#FF8000".
            var color = (Color32)this.Color;
            return string.Format("#{0:X2}{1:X2}{2:X2}", color.r, color.g, color.b); ;
        }

        /// <summary>
        /// RGBからHSVに変換
        /// </summary>
        float[] getHSV()
        {
            var hsb = RGB2HSVConverter(this._r, this._g, this._b);
            // Every read builds a new array, so a caller can change the result without affecting
            // other callers.
            return new float[]{hsb[0], hsb[1], hsb[2]};
        }

        /// <summary>
        /// ファクトリメソッド
        /// </summary>
        public static ScreenColor FromRgb(float r, float g, float b)
        {
            // The three values are stored as given on the 0–255 scale, with no range check.
            return new ScreenColor
            {
                R = r,
                G = g,
                B = b
            }; 
        }

        /// <summary>
        /// ファクトリメソッド
        /// </summary>
        public static ScreenColor FromUnityColor(UnityEngine.Color unityColor)
        {
            // Unity's 0–1 channels are scaled up to 0–255, and alpha is dropped.
            return new ScreenColor
            {
                R = unityColor.r * 255,
                G = unityColor.g * 255,
                B = unityColor.b * 255
            }; 
        }

        /// <summary>
        /// ファクトリメソッド
        /// </summary>
        public static ScreenColor FromHsv(float h, float s, float v)
        {
            var rgb = HSV2RGBConverter(h, s, v);
            // The hue is stored in a static field shared by all instances, so later HSV reads of
            // any gray or black color report this hue.
            preHue = h;

            return new ScreenColor
            {
                R = rgb[0],
                G = rgb[1],
                B = rgb[2]
            }; 
        }

        /// <summary>
        /// The operators use the exact Equals, not the tolerant IsSameColor.
        /// </summary>
        public static bool operator ==(ScreenColor left, ScreenColor right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ScreenColor left, ScreenColor right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// 一致しているかどうかの実装
        /// </summary>
        public static bool IsSameColor(ScreenColor a, ScreenColor b)
        {
            if(Mathf.Abs(a._r - b._r) < epsilon
            && Mathf.Abs(a._g - b._g) < epsilon
            && Mathf.Abs(a._b - b._b) < epsilon)
            {
                return true;
            }
            return false;
        }

        public bool Equals(ScreenColor other)
        {
            // Exact float comparison: channels that differ only by rounding count as different.
            // IsSameColor accepts such small differences.
            return _r == other._r && _g == other._g && _b == other._b;
        }

        public override bool Equals(object other)
        {
            return other is ScreenColor && Equals((ScreenColor) other); 
        }

        public override int GetHashCode()
        {
            // Channels are truncated to int and shifted into bits 16, 8 and 0, so equal colors
            // always get the same hash; for example (255, 128, 0) gives 0xFF8000.
            return (int) _r << 16 | (int) _g << 8 | (int) _b;
        }

        // 誤差考慮のイコール判定
        public static bool IsApproximatelyEqual(double a, double b, double eps)
        {
            // RGB2HSVConverter calls this with 1E-05 to decide which channel holds the maximum.
            if(Math.Abs(a - b) < eps)
            {
                return true;
            }
            return false;
        }
    }
}
