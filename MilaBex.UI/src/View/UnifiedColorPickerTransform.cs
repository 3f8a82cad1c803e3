/*
 * Keeps three two-way bindable colors in step: Color, ColorForSingleColorBar and
 * ColorForSingleColorCircle. A change to any one of them is copied to the other two by its changed
 * callback. The _isColorUpdateCallbackRunning flag stops those copies from bouncing back into
 * further callbacks, and an approximate-equality check drops changes judged equal. Boolean flags
 * choose which parts are shown. PickerSize is derived from ShowColorCircle and ShowColorPalette in
 * the constructor and whenever the binding context changes. A click on the preview is raised as
 * the OnClickColorPreview event.
 */
using System;
using Mux.Markup;
using Color = UnityEngine.Color;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.UI.Util;


namespace MilaBex.UI.View
{
    /// <summary>
    /// 統合カラーピッカーのTransform
    /// </summary>
    public sealed partial class UnifiedColorPickerTransform : RectTransform
    {
        /// <summary>
        /// 色相・彩度・明度を調整する細長いカラーバーの表示フラグ
        /// </summary>
        public static readonly BindableProperty ShowColorBarProperty = BindableProperty.Create(
            nameof(ShowColorBar),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : true);

        /// <summary>
        /// 色相・彩度・明度を調整する細長いカラーバーの表示フラグ
        /// </summary>
        public bool ShowColorBar
        {
            get { return (bool) GetValue(ShowColorBarProperty); }
            set { SetValue(ShowColorBarProperty, value); }
        }

        /// <summary>
        /// 左上に表示される色プレビューの表示フラグ
        /// </summary>
        public static readonly BindableProperty ShowColorPreviewProperty = BindableProperty.Create(
            nameof(ShowColorPreview),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : true);

        /// <summary>
        /// 左上に表示される色プレビューの表示フラグ
        /// </summary>
        public bool ShowColorPreview
        {
            get { return (bool) GetValue(ShowColorPreviewProperty); }
            set { SetValue(ShowColorPreviewProperty, value); }
        }

        /// <summary>
        /// スポイトの表示フラグ
        /// </summary>
        public static readonly BindableProperty ShowEyeDropperProperty = BindableProperty.Create(
            nameof(ShowEyeDropper),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : true);

        /// <summary>
        /// スポイトの表示フラグ
        /// </summary>
        public bool ShowEyeDropper
        {
            get { return (bool) GetValue(ShowEyeDropperProperty); }
            set { SetValue(ShowEyeDropperProperty, value); }
        }

        /// <summary>
        /// テキストでの色指定の表示フラグ
        /// </summary>
        public static readonly BindableProperty ShowColorCodeProperty = BindableProperty.Create(
            nameof(ShowColorCode),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : true);

        /// <summary>
        /// テキストでの色指定の表示フラグ
        /// </summary>
        public bool ShowColorCode
        {
            get { return (bool) GetValue(ShowColorCodeProperty); }
            set { SetValue(ShowColorCodeProperty, value); }
        }

        /// <summary>
        /// カラーサークルの表示フラグ
        /// </summary>
        public static readonly BindableProperty ShowColorCircleProperty = BindableProperty.Create(
            nameof(ShowColorCircle),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : true);

        /// <summary>
        /// カラーサークルの表示フラグ
        /// </summary>
        public bool ShowColorCircle
        {
            get { return (bool) GetValue(ShowColorCircleProperty); }
            set { SetValue(ShowColorCircleProperty, value); }
        }

        /// <summary>
        /// カラーパレットの表示フラグ
        /// </summary>
        public static readonly BindableProperty ShowColorPaletteProperty = BindableProperty.Create(
            nameof(ShowColorPalette),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : true);

        /// <summary>
        /// カラーパレットの表示フラグ
        /// </summary>
        public bool ShowColorPalette
        {
            get { return (bool) GetValue(ShowColorPaletteProperty); }
            set { SetValue(ShowColorPaletteProperty, value); }
        }

        /// <summary>
        /// 色プレビューのボタンON/OFFの表示フラグ
        /// </summary>
        public static readonly BindableProperty EnableColorPreviewButtonProperty = BindableProperty.Create(
            nameof(EnableColorPreviewButton),
            typeof(bool),
            typeof(UnifiedColorPickerTransform),
            defaultValue : false);

        /// <summary>
        /// Defaults to false, unlike the Show flags above, which all default to true.
        /// </summary>
        public bool EnableColorPreviewButton  {
            get { return (bool) GetValue(EnableColorPreviewButtonProperty); }
            set { SetValue(EnableColorPreviewButtonProperty, value); }
        }

        /// <summary>
        /// 選択色
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color),
            typeof(Color),
            typeof(UnifiedColorPickerTransform),
            defaultValue : Color.magenta,
            defaultBindingMode : BindingMode.TwoWay,
            propertyChanged : (bindable, oldValue, newValue) => ((UnifiedColorPickerTransform)bindable).OnColorChanged(oldValue, newValue));
      
        /// <summary>
        /// Main selected color, magenta by default and two-way by default. Setting it also updates
        /// the bar and circle colors through OnColorChanged.
        /// </summary>
        public Color Color
        {
            get { return (Color) GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// カラーバー専用の選択色
        /// </summary>
        public static readonly BindableProperty ColorForSingleColorBarProperty = BindableProperty.Create(
            nameof(ColorForSingleColorBar),
            typeof(Color),
            typeof(UnifiedColorPickerTransform),
            defaultValue : Color.magenta,
            defaultBindingMode : BindingMode.TwoWay,
            propertyChanged : (bindable, oldValue, newValue) => ((UnifiedColorPickerTransform)bindable).OnColorForSingleColorBarChanged(oldValue, newValue));

        public Color ColorForSingleColorBar
        {
            get { return (Color) GetValue(ColorForSingleColorBarProperty); }
            set { SetValue(ColorForSingleColorBarProperty, value); }
        }

        /// <summary>
        /// カラーサークル専用の選択色
        /// </summary>
        public static readonly BindableProperty ColorForSingleColorCircleProperty = BindableProperty.Create(
            nameof(ColorForSingleColorCircle),
            typeof(Color),
            typeof(UnifiedColorPickerTransform),
            defaultValue : Color.magenta,
            defaultBindingMode : BindingMode.TwoWay,
            propertyChanged : (bindable, oldValue, newValue) => ((UnifiedColorPickerTransform)bindable).OnColorForSingleColorCircleChanged(oldValue, newValue));

        public Color ColorForSingleColorCircle
        {
            get { return (Color) GetValue(ColorForSingleColorCircleProperty); }
            set { SetValue(ColorForSingleColorCircleProperty, value); }
        }

        /// <summary>
        /// カラーパレットのViewModel
        /// </summary>
        public static readonly BindableProperty ColorPaletteProperty = BindableProperty.Create(
            nameof(ColorPalette),
            typeof(ColorPaletteViewModel),
            typeof(UnifiedColorPickerTransform),
            defaultValue : null,
            defaultBindingMode : BindingMode.TwoWay);

        public ColorPaletteViewModel ColorPalette
        {
            get { return (ColorPaletteViewModel) GetValue(ColorPaletteProperty); }
            set { SetValue(ColorPaletteProperty, value); }
        }

        /// <summary>
        /// カラーパレットサイズ
        /// </summary>
        public static readonly BindableProperty PickerSizeProperty = BindableProperty.Create(
            nameof(PickerSize),
            typeof(float),
            typeof(UnifiedColorPickerTransform),
            defaultValue : DefaultPickerSize,
            defaultBindingMode : BindingMode.TwoWay);

        public float PickerSize
        {
            get { return (float) GetValue(PickerSizeProperty); }
            set { SetValue(PickerSizeProperty, value); }
        }

        /// <summary>
        /// Raised by OnClickColorPreviewHandler; subscribers react to a click on the color preview.
        /// </summary>
        public event Action OnClickColorPreview;

        /// <summary>
        /// Starting value of PickerSize before the constructor computes the real one from the Show
        /// flags.
        /// </summary>
        const float DefaultPickerSize = 0.0f;
        /// <summary>
        /// Widths added for the color circle and for the palette in AdjustPickerSize; with both
        /// shown the total is 214 + 104 = 318.
        /// </summary>
        const float ColorCircleSize = 214.0f;
        const float ColorPaletteSize = 104.0f;

        /// <summary>
        /// True only while one of the three color callbacks is copying its value to the other two.
        /// Each callback clears it in a finally block, so an exception cannot leave it set.
        /// </summary>
        bool _isColorUpdateCallbackRunning;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UnifiedColorPickerTransform()
        {
            // Loads the markup-defined content first. The two copies that follow make the bar and
            // circle colors start equal to Color, which is magenta unless something has set it
            // otherwise.
            InitializeComponent();
            ColorForSingleColorBar = Color;
            ColorForSingleColorCircle = Color;
            AdjustPickerSize();
        }

        /// <summary>
        /// 色プレビューボタン押下イベントハンドラー
        /// </summary>
        void OnClickColorPreviewHandler()
        {
            // With no subscriber, the null-conditional call does nothing.
            OnClickColorPreview?.Invoke();
        }
      
        /// <summary>
        /// カラーパレットサイズを調整
        /// </summary>
        void AdjustPickerSize()
        {
            // Resets to 0 and adds each shown part: circle only gives 214, palette only 104, both
            // 318, and neither 0. Each step is its own SetValue, so listeners may see intermediate
            // values before the total.
            PickerSize = 0.0f;

            if (ShowColorCircle)
            {
                PickerSize += ColorCircleSize;
            }

            if (ShowColorPalette)
            {
                PickerSize += ColorPaletteSize;
            }
            
            // Raises the PickerSize change explicitly once the sum is final, so bound layout is
            // notified even when the total equals what it held before.
            OnPropertyChanged(nameof(PickerSize));
        }
        
        /// <summary>
        /// 選択色値変更時コールバック
        /// </summary>
        void OnColorChanged(object oldValue, object newValue)
        {
            // ColorUtil.Approximately receives the raw boxed old and new values. When it judges
            // them equal, the change is ignored and nothing is copied.
            if (ColorUtil.Approximately(oldValue, newValue))
            {
                return;
            }

            // The flag is set when this change was itself caused by another color callback, and
            // returning here stops the chain. Example: setting Color makes this method assign
            // ColorForSingleColorBar; the bar's callback sees the flag and returns, so each
            // property is written once.
            if (_isColorUpdateCallbackRunning)
            {
                return;
            }
            try
            {
                _isColorUpdateCallbackRunning = true;

                // Reads the property rather than newValue, so the copied value is the one the
                // property now holds.
                var value = Color;
                ColorForSingleColorBar = value;
                ColorForSingleColorCircle = value;
            }
            finally
            {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// カラーバー選択色値変更時コールバック
        /// </summary>
        void OnColorForSingleColorBarChanged(object oldValue, object newValue)
        {
            if (ColorUtil.Approximately(oldValue, newValue))
            {
                return;
            }

            if (_isColorUpdateCallbackRunning)
            {
                return;
            }
            try
            {
                _isColorUpdateCallbackRunning = true;
                // Same pattern as OnColorChanged, with the bar as the source: Color and the circle
                // color follow it.
                var value = ColorForSingleColorBar;
                Color = value;
                ColorForSingleColorCircle = value;
            }
            finally
            {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// カラーサークル選択色値変更時コールバック
        /// </summary>
        void OnColorForSingleColorCircleChanged(object oldValue, object newValue)
        {
            if (ColorUtil.Approximately(oldValue, newValue))
            {
                return;
            }

            if (_isColorUpdateCallbackRunning)
            {
                return;
            }
            try
            {
                _isColorUpdateCallbackRunning = true;
                // Same pattern with the circle as the source: Color and the bar color follow it.
                var value = ColorForSingleColorCircle;
                Color = value;
                ColorForSingleColorBar = value;
            }
            finally
            {
                _isColorUpdateCallbackRunning = false;
            }
        }

        /// <summary>
        /// Recomputes PickerSize after the base handling, so it matches ShowColorCircle and
        /// ShowColorPalette as they stand under the new binding context.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            AdjustPickerSize();
        }
    }
}
