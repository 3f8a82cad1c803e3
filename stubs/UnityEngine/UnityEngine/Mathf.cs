// Stand-in for the Unity engine's Mathf: computes for real.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float) Math.PI;
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static readonly float Epsilon = float.Epsilon;

        public static float Sin(float f) => (float) Math.Sin(f);
        public static float Cos(float f) => (float) Math.Cos(f);
        public static float Tan(float f) => (float) Math.Tan(f);
        public static float Asin(float f) => (float) Math.Asin(f);
        public static float Acos(float f) => (float) Math.Acos(f);
        public static float Atan2(float y, float x) => (float) Math.Atan2(y, x);
        public static float Sqrt(float f) => (float) Math.Sqrt(f);
        public static float Abs(float f) => Math.Abs(f);
        public static float Min(float a, float b) => a < b ? a : b;
        public static float Min(params float[] values) { var m = values.Length > 0 ? values[0] : 0f; foreach (var v in values) if (v < m) m = v; return m; }
        public static int Min(int a, int b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static float Pow(float f, float p) => (float) Math.Pow(f, p);
        public static float Exp(float power) => (float) Math.Exp(power);
        public static float Log(float f) => (float) Math.Log(f);
        public static float Log(float f, float p) => (float) Math.Log(f, p);
        public static float Log10(float f) => (float) Math.Log10(f);
        public static float Ceil(float f) => (float) Math.Ceiling(f);
        public static float Floor(float f) => (float) Math.Floor(f);
        public static float Round(float f) => (float) Math.Round(f, MidpointRounding.ToEven);
        public static int CeilToInt(float f) => (int) Math.Ceiling(f);
        public static int FloorToInt(float f) => (int) Math.Floor(f);
        public static int RoundToInt(float f) => (int) Math.Round(f, MidpointRounding.ToEven);
        public static float Sign(float f) => f >= 0f ? 1f : -1f;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => value < 0f ? 0f : value > 1f ? 1f : value;

        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0f;
        public static bool Approximately(float a, float b) =>
            Abs(b - a) < Max(0.000001f * Max(Abs(a), Abs(b)), Epsilon * 8f);

        private static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0f, length);
        public static float PingPong(float t, float length)
        {
            t = Repeat(t, length * 2f);
            return length - Abs(t - length);
        }

        /// <summary>2D gradient noise, about 0..1 (Perlin's improved noise).</summary>
        public static float PerlinNoise(float x, float y)
        {
            var xi = (int) Math.Floor(x) & 255;
            var yi = (int) Math.Floor(y) & 255;
            x -= (float) Math.Floor(x);
            y -= (float) Math.Floor(y);
            float u = Fade(x), v = Fade(y);
            int a = Perm(xi) + yi, b = Perm(xi + 1) + yi;
            var n = LerpUnclamped(
                LerpUnclamped(Grad(Perm(a), x, y), Grad(Perm(b), x - 1f, y), u),
                LerpUnclamped(Grad(Perm(a + 1), x, y - 1f), Grad(Perm(b + 1), x - 1f, y - 1f), u), v);
            return Clamp01((n + 1f) * 0.5f);
        }

        private static float Fade(float t) => t * t * t * (t * (t * 6f - 15f) + 10f);
        private static float Grad(int hash, float x, float y) =>
            (hash & 3) switch { 0 => x + y, 1 => -x + y, 2 => x - y, _ => -x - y };
        private static int Perm(int i) => PerlinTable[i & 255];

        private static readonly int[] PerlinTable = MakePerlinTable();

        private static int[] MakePerlinTable()
        {
            var table = new int[256];
            for (var i = 0; i < 256; i++) table[i] = i;
            var rng = new System.Random(0);
            for (var i = 255; i > 0; i--)
            {
                var j = rng.Next(i + 1);
                (table[i], table[j]) = (table[j], table[i]);
            }
            return table;
        }

        /// <summary>sRGB to linear, per channel.</summary>
        public static float GammaToLinearSpace(float value)
        {
            if (value <= 0.04045f) return value / 12.92f;
            return (float) Math.Pow((value + 0.055) / 1.055, 2.4);
        }

        /// <summary>Linear to sRGB, per channel.</summary>
        public static float LinearToGammaSpace(float value)
        {
            if (value <= 0.0031308f) return value * 12.92f;
            return (float) (1.055 * Math.Pow(value, 1.0 / 2.4) - 0.055);
        }
    
        /// <summary>IEEE 754 half precision, as the engine's half-float textures store it.</summary>
        public static ushort FloatToHalf(float val)
        {
            var bits = BitConverter.SingleToInt32Bits(val);
            var sign = (bits >> 16) & 0x8000;
            var exponent = ((bits >> 23) & 0xff) - 127 + 15;
            var mantissa = bits & 0x7fffff;
            if (((bits >> 23) & 0xff) == 0xff) return (ushort) (sign | 0x7c00 | (mantissa != 0 ? 0x200 : 0));
            if (exponent >= 0x1f) return (ushort) (sign | 0x7c00);
            if (exponent <= 0)
            {
                if (exponent < -10) return (ushort) sign;
                mantissa |= 0x800000;
                var shift = 14 - exponent;
                var half = mantissa >> shift;
                if (((mantissa >> (shift - 1)) & 1) != 0) half++;
                return (ushort) (sign | half);
            }
            var result = sign | (exponent << 10) | (mantissa >> 13);
            if ((mantissa & 0x1000) != 0) result++;
            return (ushort) result;
        }

        public static float HalfToFloat(ushort val)
        {
            var sign = (val & 0x8000) << 16;
            var exponent = (val >> 10) & 0x1f;
            var mantissa = val & 0x3ff;
            if (exponent == 0)
            {
                if (mantissa == 0) return BitConverter.Int32BitsToSingle(sign);
                var value = mantissa / 1024f * (1f / 16384f);
                return sign != 0 ? -value : value;
            }
            if (exponent == 0x1f) return BitConverter.Int32BitsToSingle(sign | 0x7f800000 | (mantissa << 13));
            return BitConverter.Int32BitsToSingle(sign | ((exponent - 15 + 127) << 23) | (mantissa << 13));
        }
    }
}
