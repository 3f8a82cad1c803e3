/*
 * Implements a color picker made of a hue ring and a saturation/value square, keeping one color as
 * both RGB and HSV in _currentRGBHSV. Incoming Color changes and pointer drags each update that
 * state. UpdateColorAndPointerPositions then writes it back out: it sets Color and HueVividColor,
 * passes the hue to the square's material, and moves the four grip layouts. A shared flag stops
 * these paths from re-entering each other, because writing Color raises its own change callback.
 * Material copies are made when a binding context arrives and destroyed when the view is torn
 * down.
 */
using Mux.Markup;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MilaBex.UI.Util;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Color = UnityEngine.Color;
using Image = Mux.Markup.Image;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.UI.View
{
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class SingleColorCircleTransform : RectTransform
    {
        /// <summary>
        /// InitializeComponent must run first so the named ring, square and image exist. If they
        /// are found, the update that follows pushes the zero-initialized state, opaque black, into
        /// Color and places the grips.
        /// </summary>
        public SingleColorCircleTransform()
        {
            InitializeComponent();
            UpdateColorAndPointerPositions();
        }
        
        public Color Color
        {
            get => (Color)this.GetValue(ColorProperty);
            set => this.SetValue(ColorProperty, value);
        }

        public Material HueMaterial
        {
            get => (Material)this.GetValue(HueMaterialProperty);
            private set => this.SetValue(s_HueMaterialPropertyKey, value);
        }

        public Material SaturationValueMaterial
        {
            get => (Material)this.GetValue(SaturationValueMaterialProperty);
            private set => this.SetValue(s_SaturationValueMaterialPropertyKey, value);
        }

        public RectTransformLayout HueLayoutX
        {
            get => (RectTransformLayout)this.GetValue(HueLayoutXProperty);
            private set => this.SetValue(s_HueLayoutXPropertyKey, value);
        }

        public RectTransformLayout HueLayoutY
        {
            get => (RectTransformLayout)this.GetValue(HueLayoutYProperty);
            private set => this.SetValue(s_HueLayoutYPropertyKey, value);
        }

        public RectTransformLayout SaturationLayout
        {
            get => (RectTransformLayout)this.GetValue(SaturationLayoutProperty);
            private set => this.SetValue(s_SaturationLayoutPropertyKey, value);
        }

        public RectTransformLayout ValueLayout
        {
            get => (RectTransformLayout)this.GetValue(ValueLayoutProperty);
            private set => this.SetValue(s_ValueLayoutPropertyKey, value);
        }

        public Color HueVividColor
        {
            get => (Color)this.GetValue(HueVividColorProperty);
            private set => this.SetValue(s_HueVividColorPropertyKey, value);
        }

        /// <summary>
        /// Two-way, so a bound color both drives the picker and receives picked colors;
        /// OnColorChanged runs on every change.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create("Color", typeof(Color), typeof(SingleColorCircleTransform), Color.magenta, BindingMode.TwoWay, null, OnColorChanged);
        /// <summary>
        /// Each read-only property pairs a private key, which the private setters need, with a
        /// public BindableProperty. OneWayToSource sends the values computed here out to whatever
        /// is bound to them.
        /// </summary>
        private static readonly BindablePropertyKey s_HueMaterialPropertyKey = BindableProperty.CreateReadOnly("HueMaterial", typeof(Material), typeof(SingleColorCircleTransform), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty HueMaterialProperty = s_HueMaterialPropertyKey.BindableProperty;
        private static readonly BindablePropertyKey s_SaturationValueMaterialPropertyKey = BindableProperty.CreateReadOnly("SaturationValueMaterial", typeof(Material), typeof(SingleColorCircleTransform), null, BindingMode.OneWayToSource);
        public static readonly BindableProperty SaturationValueMaterialProperty = s_SaturationValueMaterialPropertyKey.BindableProperty;
        /// <summary>
        /// The default-value creator gives each instance its own Sized object. That is what lets
        /// UpdateColorAndPointerPositions cast these layouts and change them in place.
        /// </summary>
        private static readonly BindablePropertyKey s_HueLayoutXPropertyKey = BindableProperty.CreateReadOnly("HueLayoutX", typeof(RectTransformLayout), typeof(SingleColorCircleTransform), null, BindingMode.OneWayToSource, null, null, null, null, _ => new Sized());
        public static readonly BindableProperty HueLayoutXProperty = s_HueLayoutXPropertyKey.BindableProperty;
        private static readonly BindablePropertyKey s_HueLayoutYPropertyKey = BindableProperty.CreateReadOnly("HueLayoutY", typeof(RectTransformLayout), typeof(SingleColorCircleTransform), null, BindingMode.OneWayToSource, null, null, null, null, _ => new Sized());
        public static readonly BindableProperty HueLayoutYProperty = s_HueLayoutYPropertyKey.BindableProperty;
        private static readonly BindablePropertyKey s_SaturationLayoutPropertyKey = BindableProperty.CreateReadOnly("SaturationLayout", typeof(RectTransformLayout), typeof(SingleColorCircleTransform), null, BindingMode.OneWayToSource, null, null, null, null, _ => new Sized());
        public static readonly BindableProperty SaturationLayoutProperty = s_SaturationLayoutPropertyKey.BindableProperty;
        private static readonly BindablePropertyKey s_ValueLayoutPropertyKey = BindableProperty.CreateReadOnly("ValueLayout", typeof(RectTransformLayout), typeof(SingleColorCircleTransform), null, BindingMode.OneWayToSource, null, null, null, null, _ => new Sized());
        public static readonly BindableProperty ValueLayoutProperty = s_ValueLayoutPropertyKey.BindableProperty;
        private static readonly BindablePropertyKey s_HueVividColorPropertyKey = BindableProperty.CreateReadOnly("HueVividColor", typeof(Color), typeof(SingleColorCircleTransform), Color.magenta, BindingMode.OneWayToSource);
        public static readonly BindableProperty HueVividColorProperty = s_HueVividColorPropertyKey.BindableProperty;

        /// <summary>
        /// Size of the square used to place the saturation and value grips when the square's body
        /// is missing.
        /// </summary>
        private static readonly Vector2 s_defaultSaturationLayoutSize = new Vector2(117f, 117f);

        /// <summary>
        /// Shader id for "_Hue", set in AwakeInMainThread; it stays 0 until then.
        /// </summary>
        private int _huePropertyId;

        /// <summary>
        /// Tolerance for treating two channel values as equal. It also decides when saturation or
        /// value counts as zero, which leaves hue or saturation undefined.
        /// </summary>
        private const float colorEps = 1f / 512f;
        private const float hueGripSize = 19.85f;
        private const float hueRingWidth = 23.78f;
        private const float saturationGripSize = 13.89f;
        /// <summary>
        /// Outer radius of the ring used only when the ring's body is missing; otherwise half the
        /// parent's width replaces it.
        /// </summary>
        private const float defaultHueLayoutRadius = 107f;

        /// <summary>
        /// Immutable snapshot holding the same color in both models, so hue and saturation survive
        /// where RGB cannot express them, such as grays and black.
        /// </summary>
        private readonly struct RGBHSV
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
            /// Converts an RGB color while keeping the components that this RGB value leaves
            /// undefined. Gray (0.5, 0.5, 0.5) gives s = 0, so the previous hue is kept and the
            /// ring grip does not jump to red. Black gives s = 0 and v = 0, so both hue and
            /// saturation are kept. Value always comes from the new color.
            /// </summary>
            public static RGBHSV FromRGB(RGBHSV prev, Color color)
            {
                Color.RGBToHSV(color, out var h, out var s, out var v);
                var isMonotoneForS = s < colorEps;
                var isMonotoneForV = v < colorEps;
                return new RGBHSV(
                    color.r, color.g, color.b,
                    isMonotoneForS ? prev.H : h,
                    isMonotoneForV ? prev.S : s,
                    v
                );
            }

            /// <summary>
            /// Each Replace method changes one HSV component and recomputes RGB from all three. The
            /// other two components are kept even when they have no effect on the RGB result.
            /// </summary>
            public static RGBHSV ReplaceH(RGBHSV prev, float h)
            {
                var rgb = Color.HSVToRGB(h, prev.S, prev.V);
                return new RGBHSV(
                    rgb.r, rgb.g, rgb.b,
                    h, prev.S, prev.V
                );
            }

            public static RGBHSV ReplaceS(RGBHSV prev, float s)
            {
                var rgb = Color.HSVToRGB(prev.H, s, prev.V);
                return new RGBHSV(
                    rgb.r, rgb.g, rgb.b,
                    prev.H, s, prev.V
                );
            }
            
            public static RGBHSV ReplaceV(RGBHSV prev, float v)
            {
                var rgb = Color.HSVToRGB(prev.H, prev.S, v);
                return new RGBHSV(
                    rgb.r, rgb.g, rgb.b,
                    prev.H, prev.S, v
                );
            }
            
            public Color GetColor() => new Color(this.R, this.G, this.B, 1f);

            /// <summary>
            /// Hue at full saturation and value; for example, H = 0.25 gives (0.5, 1, 0).
            /// </summary>
            public Color GetHueVividColor() => Color.HSVToRGB(this.H, 1f, 1f);
        }

        /// <summary>
        /// Starts zeroed, which is black with hue 0.
        /// </summary>
        private RGBHSV _currentRGBHSV;
        /// <summary>
        /// Unit vector from the ring center toward the hue grip. OnDragHue writes it from the
        /// pointer, and UpdateColorAndPointerPositions rewrites it from H.
        /// </summary>
        private Vector2 _normalizedHueCirclePosition;
        /// <summary>
        /// Re-entrancy guard, set for the duration of each update path. Writing Color inside an
        /// update raises OnColorChanged again, and the guard makes that nested call return.
        /// </summary>
        private bool _isColorUpdateCallbackRunning;

        /// <summary>
        /// Drops a new value that ColorUtil.Approximately reports as equal to the old one within
        /// colorEps, before the instance handler is reached.
        /// </summary>
        private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // 同じ値の場合は更新しない
            if (oldValue is Color oc && newValue is Color nc)
            {
                if (ColorUtil.Approximately(oc, nc, colorEps))
                {
                    return;
                }
            }

            ((SingleColorCircleTransform)bindable).OnColorChanged((Color)newValue);
        }

        /// <summary>
        /// Ignores colors that already match the current RGB within colorEps on each of r, g and b,
        /// including the value UpdateColorAndPointerPositions has just written. Alpha is not
        /// compared.
        /// </summary>
        private void OnColorChanged(Color newColor)
        {
            // 今の値と同じ場合は更新処理が起動しない
            if (Mathf.Abs(newColor.r - _currentRGBHSV.R) < colorEps &&
                Mathf.Abs(newColor.g - _currentRGBHSV.G) < colorEps &&
                Mathf.Abs(newColor.b - _currentRGBHSV.B) < colorEps)
            {
                return;
            }

            // コールバック中ロックしている場合は何もしない
            if (_isColorUpdateCallbackRunning)
            {
                return;
            }

            try
            {
                _isColorUpdateCallbackRunning = true;

                // The previous state is passed in so an undefined hue or saturation can be carried
                // over.
                _currentRGBHSV = RGBHSV.FromRGB(_currentRGBHSV, newColor);

                UpdateColorAndPointerPositions();
            }
            finally
            {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// Maps a drag on the ring to a hue. The pointer is converted into the ring parent's local
        /// space and scaled by half its size, so an oval parent maps onto a unit circle; the result
        /// is then reduced to a direction. Rotating by -90 degrees puts the top of the ring at
        /// angle 0, and taking 1 minus the fraction of a turn makes hue grow clockwise. Example: a
        /// pointer straight right gives (1, 0), which rotates to (0, -1); its angle of -π/2 becomes
        /// 3π/2, three quarters of a turn, so h = 0.25.
        /// </summary>
        private void OnDragHue(BaseEventData baseEvent)
        {
            if (_hueRectTransform == null)
            {
                return;
            }

            // コールバック中ロックしている場合は何もしない
            if (_isColorUpdateCallbackRunning)
            {
                return;
            }

            try
            {
                _isColorUpdateCallbackRunning = true;

                var parentRectTransform = _hueRectTransform.Body.parent as UnityEngine.RectTransform;
                var eventData = (PointerEventData)baseEvent;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    parentRectTransform,
                    eventData.position,
                    eventData.pressEventCamera,
                    out var circlePosition);

                // Vector2.one keeps the divisions below defined when the parent is missing.
                var sizeDelta = parentRectTransform != null ? parentRectTransform.sizeDelta : Vector2.one;
                var halfWidth = sizeDelta / 2f;
                _normalizedHueCirclePosition.x = circlePosition.x / halfWidth.x;
                _normalizedHueCirclePosition.y = circlePosition.y / halfWidth.y;
                // A pointer exactly at the center normalizes to the zero vector; atan2(0, 0) is 0,
                // so h becomes 1.
                _normalizedHueCirclePosition = _normalizedHueCirclePosition.normalized;

                var normalizedPosition012 = Quaternion.Euler(0, 0, -90) * _normalizedHueCirclePosition;
                var angle012 = Mathf.Atan2(normalizedPosition012.y, normalizedPosition012.x);
                if (angle012 < 0)
                {
                    angle012 = angle012 + Mathf.PI * 2f;
                }

                // Clamp01 keeps h within 0 to 1; a pointer straight up gives angle 0 and h = 1,
                // the same hue as 0.
                var h = 1.0f - Mathf.Clamp01(angle012 / (Mathf.PI * 2f));
                _currentRGBHSV = RGBHSV.ReplaceH(_currentRGBHSV, h);
                
                UpdateColorAndPointerPositions();
            }
            finally
            {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// Maps a drag on the square to saturation (horizontal) and value (vertical). The local
        /// point is an offset from the pivot, so dividing by the size and adding 0.5 spans 0 to 1
        /// when the pivot is centered. Example: width 117 and pointer x = 29.25 give s = 0.75.
        /// Points outside the square clamp to the nearest edge, so dragging past it still sets 0 or
        /// 1.
        /// </summary>
        private void OnDragSaturationValue(BaseEventData baseEvent)
        {
            if (_saturationValueRectTransform == null)
            {
                return;
            }

            // コールバック中ロックしている場合は何もしない
            if (_isColorUpdateCallbackRunning)
            {
                return;
            }

            try
            {
                _isColorUpdateCallbackRunning = true;

                var rectTransform = _saturationValueRectTransform.Body;
                var eventData = (PointerEventData)baseEvent;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(
                    rectTransform,
                    eventData.position,
                    eventData.pressEventCamera,
                    out var circlePosition);

                var sizeDelta = rectTransform.sizeDelta;

                var s = (circlePosition.x / sizeDelta.x) + 0.5f;
                var v = (circlePosition.y / sizeDelta.y) + 0.5f;

                var normalizedS = Mathf.Clamp01(s);
                var normalizedV = Mathf.Clamp01(v);
                // The second step uses the S set by the first, so the result equals setting both
                // at once.
                _currentRGBHSV = RGBHSV.ReplaceS(_currentRGBHSV, normalizedS);
                _currentRGBHSV = RGBHSV.ReplaceV(_currentRGBHSV, normalizedV);
                UpdateColorAndPointerPositions();
            }
            finally
            {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// Writes the current state to every output. It does nothing until the named ring, square
        /// and image are available, so earlier state changes only appear on a later call.
        /// </summary>
        private void UpdateColorAndPointerPositions()
        {
            if (_hueRectTransform == null || _saturationValueRectTransform == null || _saturationValueImage == null)
            {
                return;
            }

            // Setting Color goes through ColorProperty, so OnColorChanged fires here and returns
            // because the RGB matches.
            this.Color = _currentRGBHSV.GetColor();
            this.HueVividColor = _currentRGBHSV.GetHueVividColor();
            UpdateSaturationValueImage();

            // Inverse of the OnDragHue mapping: H = 0 gives angle π/2, the top; H = 0.25 gives 0,
            // the right.
            var angle = Mathf.PI / 2f - _currentRGBHSV.H * Mathf.PI * 2f;
            _normalizedHueCirclePosition.x = Mathf.Cos(angle);
            _normalizedHueCirclePosition.y = Mathf.Sin(angle);

            // Radius of the grip's track: half the ring parent's width minus half the ring width,
            // which keeps the grip on the ring's centerline. Example: width 200 gives 100 - 11.89
            // = 88.11. Only the width is used, so the track stays circular.
            var circleRadius = defaultHueLayoutRadius;
            var hueRectTransformBody = _hueRectTransform.Body;
            if (hueRectTransformBody != null)
            {
                var hueParentRectTransform = hueRectTransformBody.parent as UnityEngine.RectTransform;
                var hueParentSize = hueParentRectTransform != null ? hueParentRectTransform.sizeDelta : Vector2.one;
                circleRadius = hueParentSize.x / 2f;
            }
            circleRadius -= (hueRingWidth / 2f);

            // The X and Y layouts each hold one axis of the hue grip's anchored position;
            // saturation and value below work the same way.
            var hueLayoutX = (Sized)this.HueLayoutX;
            hueLayoutX.SizeDelta = hueGripSize;
            hueLayoutX.AnchoredPosition = _normalizedHueCirclePosition.x * circleRadius;

            var hueLayoutY = (Sized)this.HueLayoutY;
            hueLayoutY.SizeDelta = hueGripSize;
            hueLayoutY.AnchoredPosition = _normalizedHueCirclePosition.y * circleRadius;

            var saturationValueSize = s_defaultSaturationLayoutSize;
            var saturationValueRectTransformBody = _saturationValueRectTransform.Body;
            if (saturationValueRectTransformBody != null)
            {
                saturationValueSize = saturationValueRectTransformBody.sizeDelta;
            }

            // Inverse of OnDragSaturationValue: S = 0.75 with width 117 places the grip 29.25 from
            // the center.
            var saturationPos = (_currentRGBHSV.S - 0.5f) * saturationValueSize.x;
            var valuePos = (_currentRGBHSV.V - 0.5f) * saturationValueSize.y;

            var saturationLayout = (Sized)this.SaturationLayout;
            saturationLayout.SizeDelta = saturationGripSize;
            saturationLayout.AnchoredPosition = saturationPos;

            var valueLayout = (Sized)this.ValueLayout;
            valueLayout.SizeDelta = saturationGripSize;
            valueLayout.AnchoredPosition = valuePos;
        }

        /// <summary>
        /// Feeds the current hue to the square's rendered material. Skipped until the image, its
        /// body and the material copy exist.
        /// </summary>
        private void UpdateSaturationValueImage()
        {
            if (_saturationValueImage == null || _saturationValueImage.Body == null || SaturationValueMaterial == null)
            {
                return;
            }

            // Rebuild runs before materialForRendering is read, so the hue is set after the
            // graphic's pre-render update.
            _saturationValueImage.Body.Rebuild(CanvasUpdate.PreRender);

            var material = _saturationValueImage.Body.materialForRendering;
            material.SetFloat(_huePropertyId, _currentRGBHSV.H);
        }

        /// <summary>
        /// Loads the XAML and looks up the three named elements that the drag handlers and update
        /// methods check for null.
        /// </summary>
        private void __InitComponentRuntime()
        {
            var nameScope = NameScope.GetNameScope(this.LoadFromXaml(typeof(SingleColorCircleTransform)));

            _hueRectTransform = (RectTransform)nameScope.FindByName("_hueRectTransform");
            _saturationValueRectTransform = (RectTransform)nameScope.FindByName("_saturationValueRectTransform");
            _saturationValueImage = (Image)nameScope.FindByName("_saturationValueImage");
        }

        /// <summary>
        /// The id is fetched before the UpdateSaturationValueImage call here, which writes the hue
        /// through it.
        /// </summary>
        protected override void AwakeInMainThread()
        {
            _huePropertyId = Shader.PropertyToID("_Hue");

            base.AwakeInMainThread();
            UpdateSaturationValueImage();

        }

        /// <summary>
        /// Creates per-instance copies of the resource materials, so each picker owns its own
        /// materials. A later context change keeps the existing copies, and a null context leaves
        /// them untouched. The cast requires the context to be a ViewModelBase.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (this.BindingContext == null)
            {
                return;
            }

            if (HueMaterial == null)
            {
                HueMaterial = UnityEngine.Object.Instantiate(((ViewModelBase)this.BindingContext).Resources.ColorCircleHueMaterial);
            }

            if (SaturationValueMaterial == null)
            {
                SaturationValueMaterial = UnityEngine.Object.Instantiate(((ViewModelBase)this.BindingContext).Resources.ColorPickerSaturationValueMaterial);
            }
        }

        /// <summary>
        /// Destroys the copies made in OnBindingContextChanged before the base teardown runs.
        /// </summary>
        protected override void DestroyMuxInMainThread()
        {
            if (HueMaterial != null)
            {
                var material = HueMaterial;
                // The property is cleared before the object is destroyed, so OneWayToSource
                // bindings receive null rather than a destroyed material.
                HueMaterial = null;
                UnityEngine.Object.Destroy(material);
            }

            if (SaturationValueMaterial != null)
            {
                var material = SaturationValueMaterial;
                SaturationValueMaterial = null;
                UnityEngine.Object.Destroy(material);
            }
            
            base.DestroyMuxInMainThread();
        }
    }
}
