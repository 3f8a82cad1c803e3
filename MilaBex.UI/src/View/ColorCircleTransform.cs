/*
 * Implements a color picker made of a hue ring and a saturation/value square, keeping the current
 * color in an RGBHSV value that stores RGB and HSV side by side so hue and saturation survive when
 * the color turns grey or black. Colors arrive through the Color or ColorForColorPicker bindable
 * properties, or from pointer drags on the ring and the square. Every path updates _currentRGBHSV
 * and then calls UpdateColorAndPointerPositions, which writes the color back out, pushes the hue
 * into the square's material and places the grips. A shared _isColorUpdateCallbackRunning flag
 * stops those write-backs from re-entering the handlers. Material copies are created when a
 * binding context arrives and destroyed on teardown.
 */
using System.Globalization;
using Mux;
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using MilaBex.UI.Util;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI.View {
    public sealed partial class ColorCircleTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Two-way color property with a magenta default; its change callback drops changes that
        /// ColorUtil.Approximately reports as within colorEps of the previous value.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(ColorCircleTransform), Color.magenta, BindingMode.TwoWay, null, OnColorChanged);
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
        private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Both values must be Colors for this shortcut; otherwise the cast below runs for any
            // change.
            if (oldValue is Color oldColor && newValue is Color newColor && ColorUtil.Approximately(oldColor, newColor, colorEps)) {
                return;
            }
            ((ColorCircleTransform)bindable).OnColorChanged((Color)newValue);
        }
        private void OnColorChanged(in Color newColor)
        {
            // Compares only RGB against the stored state and ignores alpha, so a color equal to
            // the current one leaves the stored hue and saturation untouched.
            if (Mathf.Abs(newColor.r - _currentRGBHSV.R) < colorEps &&
                Mathf.Abs(newColor.g - _currentRGBHSV.G) < colorEps &&
                Mathf.Abs(newColor.b - _currentRGBHSV.B) < colorEps) {
                return;
            }
            // Writing Color inside UpdateColorAndPointerPositions raises this callback again; the
            // flag turns that nested call into a no-op instead of recursion.
            if (_isColorUpdateCallbackRunning) {
                return;
            }
            try {
                _isColorUpdateCallbackRunning = true;
                // The prev overload keeps the old hue when the new color has near-zero saturation.
                // For example, grey (0.5, 0.5, 0.5) gives s = 0, so the grip stays on the previous
                // hue.
                _currentRGBHSV = RGBHSV.FromRGB(_currentRGBHSV, newColor);
                UpdateColorAndPointerPositions();
            } finally {
                _isColorUpdateCallbackRunning = false;
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty ColorForColorPickerProperty = BindableProperty.Create(nameof(ColorForColorPicker), typeof(Color), typeof(ColorCircleTransform), Color.magenta, BindingMode.TwoWay, null, OnColorForColorPickerChanged);
        public Color ColorForColorPicker
        {
            get { return (Color)GetValue(ColorForColorPickerProperty); }
            set { SetValue(ColorForColorPickerProperty, value); }
        }
        private static void OnColorForColorPickerChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (oldvalue is Color oldColor && newvalue is Color newColor && ColorUtil.Approximately(oldColor, newColor, colorEps)) {
                return;
            }
            ((ColorCircleTransform)bindable).OnColorForColorPickerChanged((Color)newvalue);
        }
        /// <summary>
        /// Same steps as the Color handler, so either property can drive the picker and both end up
        /// on the same state.
        /// </summary>
        private void OnColorForColorPickerChanged(in Color newColor)
        {
            if (Mathf.Abs(newColor.r - _currentRGBHSV.R) < colorEps &&
                Mathf.Abs(newColor.g - _currentRGBHSV.G) < colorEps &&
                Mathf.Abs(newColor.b - _currentRGBHSV.B) < colorEps) {
                return;
            }
            if (_isColorUpdateCallbackRunning) {
                return;
            }
            try {
                _isColorUpdateCallbackRunning = true;
                _currentRGBHSV = RGBHSV.FromRGB(_currentRGBHSV, newColor);
                UpdateColorAndPointerPositions();
            } finally {
                _isColorUpdateCallbackRunning = false;
            }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty HueMaterialProperty = BindableProperty.Create(nameof(HueMaterial), typeof(Material), typeof(ColorCircleTransform), propertyChanged: null);
        /// <summary>
        /// Has no change callback; OnBindingContextChanged fills it with a copy when empty, and
        /// DestroyMuxInMainThread destroys it.
        /// </summary>
        public Material HueMaterial
        {
            get { return (Material)GetValue(HueMaterialProperty); }
            set { SetValue(HueMaterialProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty SaturationValueMaterialProperty = BindableProperty.Create(nameof(SaturationValueMaterial), typeof(Material), typeof(ColorCircleTransform), propertyChanged: null);
        public Material SaturationValueMaterial
        {
            get { return (Material)GetValue(SaturationValueMaterialProperty); }
            set { SetValue(SaturationValueMaterialProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty HueLayoutXProperty = BindableProperty.Create(nameof(HueLayoutX), typeof(RectTransformLayout), typeof(ColorCircleTransform), propertyChanged: null, defaultValueCreator: bindable => new Sized());
        /// <summary>
        /// Each instance gets its own Sized by default. UpdateColorAndPointerPositions casts this
        /// to Sized, so any other RectTransformLayout assigned here makes that cast throw.
        /// </summary>
        public RectTransformLayout HueLayoutX
        {
            get { return (RectTransformLayout)GetValue(HueLayoutXProperty); }
            set { SetValue(HueLayoutXProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty HueLayoutYProperty = BindableProperty.Create(nameof(HueLayoutY), typeof(RectTransformLayout), typeof(ColorCircleTransform), propertyChanged: null, defaultValueCreator: bindable => new Sized());
        public RectTransformLayout HueLayoutY
        {
            get { return (RectTransformLayout)GetValue(HueLayoutYProperty); }
            set { SetValue(HueLayoutYProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty SaturationLayoutProperty = BindableProperty.Create(nameof(SaturationLayout), typeof(RectTransformLayout), typeof(ColorCircleTransform), propertyChanged: null, defaultValueCreator: bindable => new Sized());
        public RectTransformLayout SaturationLayout
        {
            get { return (RectTransformLayout)GetValue(SaturationLayoutProperty); }
            set { SetValue(SaturationLayoutProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty ValueLayoutProperty = BindableProperty.Create(nameof(ValueLayout), typeof(RectTransformLayout), typeof(ColorCircleTransform), propertyChanged: null, defaultValueCreator: bindable => new Sized());
        public RectTransformLayout ValueLayout
        {
            get { return (RectTransformLayout)GetValue(ValueLayoutProperty); }
            set { SetValue(ValueLayoutProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        public static readonly BindableProperty HueVividColorProperty = BindableProperty.Create(nameof(HueVividColor), typeof(Color32), typeof(ColorCircleTransform), (Color32)Color.magenta, BindingMode.OneWay);
        /// <summary>
        /// One-way output holding the current hue at full saturation and value, converted from
        /// Color to Color32 on assignment.
        /// </summary>
        public Color32 HueVividColor
        {
            get { return (Color32)GetValue(HueVividColorProperty); }
            set { SetValue(HueVividColorProperty, value); }
        }

        //-------------------------------------------------------------------------------------------------------------

        const float colorEps = 0.001953125f;

        /// <summary>
        /// Grip sizes and ring width in layout units; the grip sizes go into SizeDelta, and half
        /// the ring width is taken off the hue radius.
        /// </summary>
        const float hueGripSize = 19.85f;
        const float hueRingWidth = 23.78f;
        const float saturationGripSize = 13.89f;

        /// <summary>
        /// Fallback radius and square size used only when the hue or saturation/value body is null.
        /// </summary>
        const float defaultHueLayoutRadius = 107f;
        static readonly Vector2 s_defaultSaturationLayoutSize = new Vector2(117f, 117f);

        /// <summary>
        /// Shader id for "_Hue", set in AwakeInMainThread; it stays 0 until then.
        /// </summary>
        int _huePropertyId;
        /// <summary>
        /// Single source of truth for the picked color. It starts as the all-zero struct (black,
        /// hue 0) until a color or drag replaces it.
        /// </summary>
        RGBHSV _currentRGBHSV;


        /// <summary>
        /// Unit direction from the ring centre to the hue grip, written by both the drag handler
        /// and the layout update.
        /// </summary>
        Vector2 _normalizedHueCirclePosition = default;

        /// <summary>
        /// Set for the duration of any color update so nested property callbacks return early.
        /// </summary>
        bool _isColorUpdateCallbackRunning;

        /// <summary>
        /// If the child controls exist after InitializeComponent, this pushes the initial state
        /// out. Color is then set to the stored RGB, which the RGB-equality check in OnColorChanged
        /// ignores.
        /// </summary>
        public ColorCircleTransform()
        {
            InitializeComponent();

            UpdateColorAndPointerPositions();
        }

        /// <summary>
        /// Converts the pointer into the ring parent's local space and divides by half its size, so
        /// only the direction from the centre counts. That direction becomes a hue running
        /// clockwise from the top.
        /// </summary>
        void OnDragHue(BaseEventData baseEvent)
        {
            if (_hueRectTransform == null) {
                return;
            }
            if (_isColorUpdateCallbackRunning) {
                return;
            }
            try {
                _isColorUpdateCallbackRunning = true;
                var myRectTransform = _hueRectTransform.Body;
                var parentRectTransform = myRectTransform.parent as UnityEngine.RectTransform;
                var pointerData = (PointerEventData)baseEvent;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    parentRectTransform,
                    pointerData.position,
                    pointerData.pressEventCamera,
                    out var localPosition);
                // A null parent falls back to a half-size of (0.5, 0.5).
                var parentRectTransformSize = (parentRectTransform?.sizeDelta ?? Vector2.one) * 0.5f;

                //--------
                _normalizedHueCirclePosition.x = localPosition.x / parentRectTransformSize.x;
                _normalizedHueCirclePosition.y = localPosition.y / parentRectTransformSize.y;
                _normalizedHueCirclePosition = _normalizedHueCirclePosition.normalized;

                //--------
                const float a = Mathf.PI * 2f;
                // Rotating by -90 degrees makes the top of the ring angle 0. For a pointer to the
                // right, (1,0) becomes (0,-1), Atan2 gives -π/2, that wraps to 3π/2, 3π/2 / 2π =
                // 0.75, and 1 - 0.75 gives hue 0.25.
                var v = (Quaternion.Euler(0f, 0f, -90f) * _normalizedHueCirclePosition);
                var angle = Mathf.Atan2(v.y, v.x);
                // Atan2 returns -π..π; this shifts it into 0..2π before scaling.
                if(angle < 0f) angle += Mathf.PI * 2f;
                // Subtracting from 1 makes hue grow clockwise, matching the placement formula in
                // UpdateColorAndPointerPositions.
                var uniformAngle = 1f - Mathf.Clamp01(angle / a);

                // Only hue changes; saturation and value keep their stored values and RGB is
                // recomputed from them.
                _currentRGBHSV = RGBHSV.ReplaceH(_currentRGBHSV, uniformAngle);
                UpdateColorAndPointerPositions();
            } finally {
                _isColorUpdateCallbackRunning = false;
            }
        }
        /// <summary>
        /// Maps the pointer inside the square to saturation along x and value along y, clamped so a
        /// drag past an edge pins to 0 or 1.
        /// </summary>
        void OnDragSaturationValue(BaseEventData baseEvent)
        {
            if (_saturationValueRectTransform == null) {
                return;
            }
            if (_isColorUpdateCallbackRunning) {
                return;
            }
            try {
                _isColorUpdateCallbackRunning = true;
                var myTransform = _saturationValueRectTransform.Body;
                var pointerData = (PointerEventData)baseEvent;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    myTransform,
                    pointerData.position,
                    pointerData.pressEventCamera,
                    out var localPosition);
                // localPosition is measured from the rect's pivot, so with a centred pivot the
                // left or bottom edge gives 0 and the right or top edge gives 1. With width 117
                // and x = 29.25: 29.25 / 117 + 0.5 = 0.75.
                var nSaturation = localPosition.x / myTransform.sizeDelta.x + 0.5f;
                var nValue = localPosition.y / myTransform.sizeDelta.y + 0.5f;

                var limitedNSaturation = Mathf.Clamp01(nSaturation);
                var limitedNValue = Mathf.Clamp01(nValue);

                // Two steps, each recomputing RGB; the final RGB matches the stored hue with the
                // new saturation and value.
                _currentRGBHSV = RGBHSV.ReplaceS(_currentRGBHSV, limitedNSaturation);
                _currentRGBHSV = RGBHSV.ReplaceV(_currentRGBHSV, limitedNValue);
                UpdateColorAndPointerPositions();
            } finally {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// Publishes the state and positions all grips. It returns before doing anything if any of
        /// the three child controls is null, in which case state changes stay stored but are not
        /// shown.
        /// </summary>
        void UpdateColorAndPointerPositions()
        {
            if (_hueRectTransform == null || _saturationValueRectTransform == null || _saturationValueImage == null) {
                return;
            }

            // These setters fire the change callbacks above, which the flag or the RGB check turn
            // back.
            Color = _currentRGBHSV.GetColor();
            ColorForColorPicker = _currentRGBHSV.GetColor();
            HueVividColor = _currentRGBHSV.GetHueVividColor();
            UpdateSaturationValueImage();

            const float halfPi = (float)(Mathf.PI * 0.5);
            const float pi2 = (float)(Mathf.PI * 2.0);
            // Hue 0 points straight up and grows clockwise. For example H = 0.25 gives π/2 - π/2 =
            // 0, which puts the grip at (1, 0), on the right.
            var angle = halfPi - _currentRGBHSV.H * pi2;
            _normalizedHueCirclePosition.x = Mathf.Cos(angle);
            _normalizedHueCirclePosition.y = Mathf.Sin(angle);

            // The radius is half the ring parent's width (0.5 if the parent is null) or the
            // default 107, minus half the ring width so the grip sits on the ring's centre line:
            // 107 - 11.89 = 95.11.
            var parentSize = defaultHueLayoutRadius;
            var hueBody = _hueRectTransform.Body;
            if (hueBody != null) {
                var hueParent = hueBody.parent as UnityEngine.RectTransform;
                parentSize = (hueParent?.sizeDelta ?? Vector2.one).x * 0.5f;
            }
            parentSize -= hueRingWidth * 0.5f;

            // X and Y are separate layouts, each given the grip size and one coordinate of the
            // grip offset.
            var hueLayoutX = (Sized)HueLayoutX;
            hueLayoutX.SizeDelta = hueGripSize;
            hueLayoutX.AnchoredPosition = _normalizedHueCirclePosition.x * parentSize;
            var hueLayoutY = (Sized)HueLayoutY;
            hueLayoutY.SizeDelta = hueGripSize;
            hueLayoutY.AnchoredPosition = _normalizedHueCirclePosition.y * parentSize;

            //-----
            var saturationValueLayoutSize = s_defaultSaturationLayoutSize;
            var saturationValueRectTransform = _saturationValueRectTransform.Body;
            if (saturationValueRectTransform != null) {
                saturationValueLayoutSize = saturationValueRectTransform.sizeDelta;
            }

            // Maps 0..1 to offsets from the square's centre. With width 117, S = 0.75 gives (0.75
            // - 0.5) × 117 = 29.25, and S = 0 gives -58.5.
            var saturationPos = (_currentRGBHSV.S - 0.5f) * saturationValueLayoutSize.x;
            var valuePos = (_currentRGBHSV.V - 0.5f) * saturationValueLayoutSize.y;

            var saturationLayout = (Sized)SaturationLayout;
            saturationLayout.SizeDelta = saturationGripSize;
            saturationLayout.AnchoredPosition = saturationPos;
            var valueLayout = (Sized)ValueLayout;
            valueLayout.SizeDelta = saturationGripSize;
            valueLayout.AnchoredPosition = valuePos;
        }

        /// <summary>
        /// Rebuilds the square's graphic for the PreRender stage, then writes the stored hue into
        /// the material it renders with. It does nothing when the image, its body or
        /// SaturationValueMaterial is null.
        /// </summary>
        void UpdateSaturationValueImage()
        {
            if (_saturationValueImage == null) {
                return;
            }
            if (_saturationValueImage.Body == null || SaturationValueMaterial == null) {
                return;
            }
            _saturationValueImage.Body.Rebuild(CanvasUpdate.PreRender);
            _saturationValueImage.Body.materialForRendering.SetFloat(_huePropertyId, _currentRGBHSV.H);
        }

        /// <summary>
        /// Resolves the shader id before base setup and the first hue push; calls made before this
        /// write to id 0.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            _huePropertyId = Shader.PropertyToID("_Hue");
            base.AwakeInMainThread();
            UpdateSaturationValueImage();
        }

        /// <summary>
        /// Immutable pair of RGB and HSV for one color. Each factory fills one half from the other
        /// through Unity's conversions, so the two stay consistent except where FromRGB(prev, …)
        /// deliberately keeps old hue or saturation.
        /// </summary>
        readonly struct RGBHSV
        {
            public readonly float R;
            public readonly float G;
            public readonly float B;
            public readonly float H;
            public readonly float S;
            public readonly float V;

            public RGBHSV(float r, float g, float b, float h, float s, float v)
            {
                this.R = r;
                this.G = g;
                this.B = b;
                this.H = h;
                this.S = s;
                this.V = v;
            }

            /// <summary>
            /// Accepts exactly six hex digits. Any other length or non-hex text yields null.
            /// "FF8000" gives r = 1, g = 128/255 ≈ 0.502, b = 0.
            /// </summary>
            static Color? ParseColorHexCode(string colorHexCode)
            {
                if (colorHexCode.Length != 6) {
                    return default;
                }
                if (!uint.TryParse(
                    colorHexCode,
                    NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowHexSpecifier,
                    CultureInfo.CurrentUICulture,
                    out var valueCode)) {
                    return null;
                }
                var r = ((valueCode >> 16) & 0xff) / (float)0xff;
                var g = ((valueCode >> 8) & 0xff) / (float)0xff;
                var b = ((valueCode >> 0) & 0xff) / (float)0xff;
                return new Color(r, g, b);
            }

            /// <summary>
            /// Null on unparsable input; otherwise HSV is computed fresh, so grey input gets
            /// whatever hue RGBToHSV returns.
            /// </summary>
            public static RGBHSV? FromColorHexCode(string colorHexCode)
            {
                var color = ParseColorHexCode(colorHexCode);
                if (color == null) {
                    return null;
                }
                return FromRGB(color.Value);
            }

            /// <summary>
            /// Like the single-argument form, but keeps prev's hue or saturation in the near-zero
            /// cases handled by FromRGB(prev, color).
            /// </summary>
            public static RGBHSV? FromColorHexCode(in RGBHSV prev, string colorHexCode)
            {
                var color = ParseColorHexCode(colorHexCode);
                if (color == null) {
                    return null;
                }
                return FromRGB(prev, color.Value);
            }

            public static RGBHSV FromRGB(in Color color)
            {
                Color.RGBToHSV(color, out var h, out var s, out var v);
                return new RGBHSV(
                    color.r, color.g, color.b,
                    h, s, v);
            }

            /// <summary>
            /// Saturation below colorEps keeps prev.H, and value below colorEps keeps prev.S. For
            /// black, hue and saturation both carry over, so the grips do not jump.
            /// </summary>
            public static RGBHSV FromRGB(in RGBHSV prev, in Color color)
            {
                Color.RGBToHSV(color, out var h, out var s, out var v);
                var isZeroSaturation = s < colorEps;
                var isZeroValue = v < colorEps;
                return new RGBHSV(
                    color.r, color.g, color.b,
                    isZeroSaturation ? prev.H : h, isZeroValue ? prev.S : s, v);
            }

            /// <summary>
            /// RGB is derived from the given h, s and v, which are stored as passed.
            /// </summary>
            public static RGBHSV FromHSV(in RGBHSV prev, float h, float s, float v)
            {
                var color = Color.HSVToRGB(h, s, v);
                return new RGBHSV(
                    color.r, color.g, color.b,
                    h, s, v);
            }

            /// <summary>
            /// Changes hue only; RGB is recomputed with the stored saturation and value.
            /// </summary>
            public static RGBHSV ReplaceH(in RGBHSV prev, float h)
            {
                var color = Color.HSVToRGB(h, prev.S, prev.V);
                return new RGBHSV(
                    color.r, color.g, color.b,
                    h, prev.S, prev.V);
            }

            /// <summary>
            /// Changes saturation only, recomputing RGB from the stored hue and value.
            /// </summary>
            public static RGBHSV ReplaceS(in RGBHSV prev, float s)
            {
                var color = Color.HSVToRGB(prev.H, s, prev.V);
                return new RGBHSV(
                    color.r, color.g, color.b,
                    prev.H, s, prev.V);
            }

            /// <summary>
            /// Changes value only, recomputing RGB from the stored hue and saturation.
            /// </summary>
            public static RGBHSV ReplaceV(in RGBHSV prev, float v)
            {
                var color = Color.HSVToRGB(prev.H, prev.S, v);
                return new RGBHSV(
                    color.r, color.g, color.b,
                    prev.H, prev.S, v);
            }

            /// <summary>
            /// Alpha is always 1; the struct stores no alpha.
            /// </summary>
            public Color GetColor()
            {
                return new Color(R, G, B, 1f);
            }

            /// <summary>
            /// Pure hue at full saturation and value, independent of the current S and V.
            /// </summary>
            public Color GetHueVividColor()
            {
                return Color.HSVToRGB(H, 1f, 1f);
            }

            /// <summary>
            /// Each channel is scaled to 0..255, rounded and packed as RRGGBB; "X6" pads to six
            /// uppercase digits. For example (1, 0.502, 0) gives FF, 80, 00, that is "FF8000".
            /// </summary>
            public string GetColorHexCode()
            {
                var valueCode =
                    (Mathf.RoundToInt(R * 0xff) << 16 | Mathf.RoundToInt(G * 0xff) << 8 | Mathf.RoundToInt(B * 0xff));
                return valueCode.ToString("X6");
            }
        }

        /// <summary>
        /// With a non-null context, clones the shared materials from the context's resources only
        /// for slots still empty. The context must be a ViewModelBase or the cast throws.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext == null) {
                return;
            }
            if (HueMaterial == null) {
                HueMaterial = UnityEngine.Object.Instantiate(((ViewModelBase)BindingContext).Resources.ColorCircleHueMaterial);
            }
            if (SaturationValueMaterial == null) {
                SaturationValueMaterial = UnityEngine.Object.Instantiate(((ViewModelBase)BindingContext).Resources.ColorPickerSaturationValueMaterial);
            }
        }

        /// <summary>
        /// Clears each property before destroying the old object, so the property never holds a
        /// destroyed material. Any material assigned from outside is destroyed as well.
        /// </summary>
        protected override void DestroyMuxInMainThread()
        {
            if(HueMaterial != null) {
                var prev = HueMaterial;
                HueMaterial = null;
                UnityEngine.Object.Destroy(prev);
            }
            if (SaturationValueMaterial != null) {
                var prev = SaturationValueMaterial;
                SaturationValueMaterial = null;
                UnityEngine.Object.Destroy(prev);
            }
            base.DestroyMuxInMainThread();
        }
    }
}
