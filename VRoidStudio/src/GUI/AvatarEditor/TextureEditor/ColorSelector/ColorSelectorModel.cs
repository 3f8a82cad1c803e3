/*
 * Holds one color both as HSV in Unity's 0–1 range and as RGB on a 0–255 scale. Each setter
 * changes its own channels and then recomputes the other form with Unity's Color conversions.
 */
using UnityEngine;

namespace VRoidStudio.GUI.AvatarEditor.TextureEditor.ColorSelector
{
    public class ColorSelectorModel
    {
        public float H { get; private set; }
        public float S { get; private set; }
        public float V { get; private set; }
        public float R { get; private set; }
        public float G { get; private set; }
        public float B { get; private set; }

        public void SetH(float h)
        {
            H = h;
            HSVToRGB();
        }

        public void SetSV(float s, float v)
        {
            S = s;
            V = v;
            HSVToRGB();
        }

        public void SetR(float r)
        {
            R = r;
            RGBToHSV();
        }

        public void SetG(float g)
        {
            G = g;
            RGBToHSV();
        }

        public void SetB(float b)
        {
            B = b;
            RGBToHSV();
        }

        private void HSVToRGB()
        {
            var color = Color.HSVToRGB(H, S, V);
            // Scaled to 0–255. For example, a red channel of 0.5 is stored as 127.5.
            R = color.r * 255;
            G = color.g * 255;
            B = color.b * 255;
        }

        private void RGBToHSV()
        {
            // RGB is divided back to 0–1. At zero value H and S are kept, and at zero saturation H
            // is kept, so a later HSVToRGB still uses the earlier hue.
            Color.RGBToHSV(new Color(R / 255, G / 255, B / 255), out var h, out var s, out var v);
            var isZeroV = v < float.Epsilon;
            var isZeroS = s < float.Epsilon;
            if (isZeroV)
            {
                V = v;
                return;
            }

            if (isZeroS)
            {
                S = s;
                V = v;
                return;
            }

            H = h;
            S = s;
            V = v;
        }
    }
}
