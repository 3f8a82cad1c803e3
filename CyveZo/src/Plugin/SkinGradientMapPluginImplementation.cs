/*
 * Builds a 512x1 gradient texture blending shadow, main and highlight colors, handed to the
 * gradient-map base class through GetGradientTexture. Initialize must run first; it calls the
 * base, then allocates the clamped texture and a one-row pixel buffer. The buffer is refilled from
 * ParameterSet and uploaded only when args.NeedsUpdate is set. Parameter sets compare their colors
 * approximately, channel by channel.
 */
using System;
using UnityEngine;

namespace CyveZo.Plugin
{
    /// <summary>Structure to hold skin gradient generation parameters</summary>
    internal sealed class SkinGradientMapPluginParameterSet : IEquatable<SkinGradientMapPluginParameterSet>
    {
        /// <summary>Main colors and strengths</summary>
        public StrengthColorPair Main { get; set; }
        /// <summary>Shadow colors and strengths</summary>
        public StrengthColorPair Shadow { get; set; }
        /// <summary>Highlight colors and strengths</summary>
        public StrengthColorPair Highlight { get; set; }

        public override bool Equals(object other)
        {
            return Equals(other as SkinGradientMapPluginParameterSet);
        }

        /// <summary>Equality comparison</summary>
        public bool Equals(SkinGradientMapPluginParameterSet other)
        {
            if (other == null)
                return false;
            // Each pair compares only its Color, each channel with Mathf.Approximately.
            return Main.Equals(other.Main) && Shadow.Equals(other.Shadow) && Highlight.Equals(other.Highlight);
        }

        public override int GetHashCode()
        {
            // A constant hash keeps sets that are equal under the approximate color test in one
            // hash bucket, since near-equal floats could hash differently.
            return 0;
        }

        /// <summary>Structure which holds parameters for a main/shadow/highlight gradient pair</summary>
        internal struct StrengthColorPair : IEquatable<StrengthColorPair>
        {
            /// <summary>Color</summary>
            public Color Color { get; set; }

            private static bool EqualColors(Color x, Color y) =>
                Mathf.Approximately(x.r, y.r) && Mathf.Approximately(x.g, y.g) && Mathf.Approximately(x.b, y.b) &&
                Mathf.Approximately(x.a, y.a);

            /// <summary>Equality comparison</summary>
            public bool Equals(StrengthColorPair other)
            {
                return EqualColors(Color, other.Color);
            }

            public override int GetHashCode()
            {
                return 0;
            }
        }
    }

    /// <summary>Skin gradient texture map generation plugin implementation class</summary>
    internal sealed class SkinGradientMapPluginImplementation : GradientMapPluginImplementationBase
    {
        bool disposed = false;

        public SkinGradientMapPluginParameterSet ParameterSet { get; set; }

        // Constants of gradient image generation
        const int gradientTextureWidth = 512;
        const int gradientTextureHeight = 1;

        Texture2D gradientTexture;
        // Pixel colors of gradient image (512x1 pixels)
        Color32[] pixels;

        public override void Initialize(ModelGraph.PluginImplementationArgs args)
        {
            base.Initialize(args);

            // No mip chain and linear = false, so the texture holds sRGB color data; clamping
            // stops the two ends of the ramp from wrapping into each other.
            gradientTexture = new Texture2D(gradientTextureWidth, gradientTextureHeight, TextureFormat.RGBA32, false, false);
            gradientTexture.wrapModeU = TextureWrapMode.Clamp;
            gradientTexture.wrapModeV = TextureWrapMode.Clamp;

            pixels = new Color32[gradientTextureWidth];
        }

        protected override bool GetGradientTexture(bool sync, ModelGraph.PluginImplementationArgs args, out bool needsUpdateDependents, out Texture texture)
        {
            if (args.NeedsUpdate == false)
            {
                needsUpdateDependents = false;
                texture = gradientTexture;
                return true;
            }
            
            // If ParameterSet is null, UpdatePixels leaves the buffer unchanged, initially all
            // zero (transparent black), and that buffer is still uploaded.
            UpdatePixels();
            gradientTexture.SetPixels32(pixels);
            gradientTexture.Apply(false, false);

            needsUpdateDependents = true;
            texture = gradientTexture;
            return true;
        }
        
        private void UpdatePixels()
        {
            if (ParameterSet == null)
                return;

            FillTable(pixels, ParameterSet.Highlight.Color, ParameterSet.Main.Color, ParameterSet.Shadow.Color);
        }

        /// <summary>Function which sets the colors needed to create the gradient map</summary>
        public static void FillTable(Color32[] pixels, Color highlightColor, Color mainColor, Color shadowColor)
        {
            float rgStep = 0.0f;
            float rgLine = 0.5f;
            float rbStep = 1.0f;

            int count = pixels.Length;
            int i = 0;

            // step is the centre of pixel i in 0..1, and all four loops share i and step, each
            // resuming where the last stopped; with 512 pixels step starts at 0.5/512 and rises by
            // 1/512. With an empty array nothing is written.
            float step = 0.5f / count;
            float delta = 1.0f / count;

            for (; i < count && step < rgStep; step += delta, i++)
            {
                // shadow
                pixels[i] = shadowColor;
            }
            // With these constants, pixels 0 to 255 (centres below 0.5) blend from shadow toward
            // the main color.
            for (; i < count && step < rgLine; step += delta, i++)
            {
                // transition from shadow to main color
                float t = (step - rgStep) / (rgLine - rgStep);
                // Easing with f(0) = 0, f(0.5) = 0.5 and f(1) = 1; t = 0.25 gives 0.25 -
                // 0.25·(-0.25)·(-0.75) ≈ 0.203, and t = 0.75 gives about 0.797.
                float f = t - t * (t - 0.5f) * (t - 1.0f);

                // Assigning a Color to a Color32 clamps each channel to 0..255.
                pixels[i] = shadowColor * (1.0f - f) + mainColor * f;
            }
            // Pixels 256 to 511 blend from main toward highlight; pixel 256 has t ≈ 0.002, so it
            // is almost exactly the main color.
            for (; i < count && step < rbStep; step += delta, i++)
            {
                // transition from main color to highlight color
                float t = (step - rgLine) / (rbStep - rgLine);
                float f = t - t * (t - 0.5f) * (t - 1.0f);

                pixels[i] = mainColor * (1.0f - f) + highlightColor * f;
            }
            for (; i < count; i++, step += delta)
            {
                // highlight
                pixels[i] = highlightColor;
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            // base.Dispose runs on every call, but the texture is destroyed only once.
            if (disposed)
                return;
            disposed = true;

            UnityEngine.Object.DestroyImmediate(gradientTexture);
            gradientTexture = null;
        }
    }
}
