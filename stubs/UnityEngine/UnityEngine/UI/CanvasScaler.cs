// Stand-in for the Unity engine's CanvasScaler: the canvas scale factor computed from the screen size
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Handle runs on each Update and sets the scale factor and reference pixels per unit of the
    /// root Canvas. Physical-size mode always uses fallbackScreenDPI, while Unity uses Screen.dpi
    /// when it is nonzero.
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }
        public enum Unit { Centimeters, Millimeters, Inches, Points, Picas }

        public ScaleMode uiScaleMode { get; set; } = ScaleMode.ConstantPixelSize;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; } = ScreenMatchMode.MatchWidthOrHeight;
        public float matchWidthOrHeight { get; set; }
        public Unit physicalUnit { get; set; } = Unit.Points;
        public float fallbackScreenDPI { get; set; } = 96f;
        public float defaultSpriteDPI { get; set; } = 96f;

        protected virtual void Update() => Handle();

        protected internal virtual void Handle()
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null || !canvas.isRootCanvas) return;
            // The scale factor is fixed at 1 here, while Unity uses its dynamicPixelsPerUnit
            // value, which is 1 by default.
            if (canvas.renderMode == RenderMode.WorldSpace) { canvas.scaleFactor = 1f; canvas.referencePixelsPerUnit = referencePixelsPerUnit; return; }
            float scale = scaleFactor;
            if (uiScaleMode == ScaleMode.ScaleWithScreenSize && referenceResolution.x > 0f && referenceResolution.y > 0f)
            {
                float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
                switch (screenMatchMode)
                {
                    case ScreenMatchMode.MatchWidthOrHeight:
                        scale = Mathf.Pow(2f, Mathf.Lerp(Mathf.Log(w, 2f), Mathf.Log(h, 2f), matchWidthOrHeight));
                        break;
                    case ScreenMatchMode.Expand: scale = Mathf.Min(w, h); break;
                    case ScreenMatchMode.Shrink: scale = Mathf.Max(w, h); break;
                }
            }
            else if (uiScaleMode == ScaleMode.ConstantPhysicalSize)
            {
                float target = physicalUnit == Unit.Centimeters ? 2.54f : physicalUnit == Unit.Millimeters ? 25.4f : physicalUnit == Unit.Points ? 72f : physicalUnit == Unit.Picas ? 6f : 1f;
                scale = fallbackScreenDPI / target;
                canvas.referencePixelsPerUnit = referencePixelsPerUnit * target / defaultSpriteDPI;
            }
            if (scale > 0f) canvas.scaleFactor = scale;
            if (uiScaleMode != ScaleMode.ConstantPhysicalSize) canvas.referencePixelsPerUnit = referencePixelsPerUnit;
        }
    }
}
