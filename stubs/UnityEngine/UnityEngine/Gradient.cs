// Stand-in for the Unity engine's Gradient: holds its colour keys.
using System;

namespace UnityEngine
{
    /// <summary>
    /// This stub keeps only colour keys, copied on get and set; Unity's Gradient also has alpha
    /// keys and Evaluate.
    /// </summary>
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    [Serializable]
    public class Gradient
    {
        private GradientColorKey[] _colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };

        public GradientColorKey[] colorKeys
        {
            get => (GradientColorKey[]) _colorKeys.Clone();
            set => _colorKeys = (GradientColorKey[]) (value ?? new GradientColorKey[0]).Clone();
        }
    }
}
