using UnityEngine;

namespace MilaBex.Studio.TextureEditor.DrawCanvas.Model
{
    /// <summary>How the 2D canvas is shown: uniform scale, rotation in degrees, then translation.</summary>
    public readonly struct ScreenTransform
    {
        public static readonly ScreenTransform Identity = new ScreenTransform(1.0f, 0.0f, Vector2.zero);

        public readonly float scale;
        public readonly float rotation;
        public readonly Vector2 translation;

        public ScreenTransform(float scale, float rotation, Vector2 translation)
        {
            this.scale = scale;
            this.rotation = rotation;
            this.translation = translation;
        }
    }
}
