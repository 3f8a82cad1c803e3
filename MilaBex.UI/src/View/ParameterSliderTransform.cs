/*
 * Slider view that draws its own fill bar using a gray track and a fill rectangle, loaded from
 * XAML together with the underlying slider and a root rectangle. Value's position between MinValue
 * and MaxValue sets how long the fill is along the slider axis. The fill grows from the start edge
 * or, when Bidirectional, from the centre toward whichever end Value lies on. Vertical switches
 * the slider direction and swaps which axis each rectangle stretches on, and changes to Value, the
 * limits, Bidirectional or Vertical rerun the layout steps they affect. PercentageConverter scales
 * values to and from percentages for bindings.
 */
using Mux.Markup;
using System;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using RectTransform = Mux.Markup.RectTransform;
using Slider = Mux.Markup.Slider;
using Stretch = Mux.Markup.Stretch;

namespace MilaBex.UI.View
{
    public sealed partial class ParameterSliderTransform : RectTransform
    {
        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create("Interactable",
                typeof(bool), typeof(ParameterSliderTransform), true, BindingMode.OneWay);

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value",
                typeof(float), typeof(ParameterSliderTransform), 0f, BindingMode.TwoWay, propertyChanged: OnValuePropertyChanged);

        public float Value
        {
            get => (float)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static readonly BindableProperty MinValueProperty =
            BindableProperty.Create("MinValue",
                typeof(float), typeof(ParameterSliderTransform), 0f, BindingMode.OneWay, propertyChanged: OnMinValuePropertyChanged);

        public float MinValue
        {
            get => (float)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create("MaxValue",
                typeof(float), typeof(ParameterSliderTransform), 1f, BindingMode.OneWay, propertyChanged: OnMaxValuePropertyChanged);

        public float MaxValue
        {
            get => (float)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public static readonly BindableProperty BidirectionalProperty =
            BindableProperty.Create("Bidirectional",
                typeof(bool), typeof(ParameterSliderTransform), false, BindingMode.OneWay, propertyChanged: OnBidirectionalPropertyChanged);

        public bool Bidirectional
        {
            get => (bool)GetValue(BidirectionalProperty);
            set => SetValue(BidirectionalProperty, value);
        }

        public static readonly BindableProperty VerticalProperty =
            BindableProperty.Create("Vertical",
                typeof(bool), typeof(ParameterSliderTransform), false, BindingMode.OneWay, propertyChanged: OnVerticalPropertyChanged);

        public bool Vertical
        {
            get => (bool)GetValue(VerticalProperty);
            set => SetValue(VerticalProperty, value);
        }

        public static readonly BindableProperty NumberDecimalDigitsProperty =
            BindableProperty.Create("NumberDecimalDigits",
                typeof(int), typeof(ParameterSliderTransform), 3,
                BindingMode.OneWay, propertyChanged: OnNumberDecimalDigitsPropertyChanged);

        public int NumberDecimalDigits
        {
            get => (int)GetValue(NumberDecimalDigitsProperty);
            set => SetValue(NumberDecimalDigitsProperty, value);
        }

        /// <summary>
        /// Value and both limits affect only the fill length, so these callbacks rerun only
        /// UpdateFillScale.
        /// </summary>
        private static void OnValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ParameterSliderTransform)bindable).UpdateFillScale();
        }

        private static void OnMinValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ParameterSliderTransform)bindable).UpdateFillScale();
        }

        private static void OnMaxValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ParameterSliderTransform)bindable).UpdateFillScale();
        }

        /// <summary>
        /// Layout runs before scale because UpdateFillLayout resets the fill's main axis to
        /// Stretch, and UpdateFillScale then replaces it with a sized length.
        /// </summary>
        private static void OnBidirectionalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ParameterSliderTransform)bindable).UpdateFillLayout();
            ((ParameterSliderTransform)bindable).UpdateFillScale();
        }

        /// <summary>
        /// Reorients the slider and root first, then redoes layout and scale, in that order, for
        /// the new axis.
        /// </summary>
        private static void OnVerticalPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ParameterSliderTransform)bindable).ChangeSliderDirection();
            ((ParameterSliderTransform)bindable).UpdateFillLayout();
            ((ParameterSliderTransform)bindable).UpdateFillScale();
        }

        private static void OnNumberDecimalDigitsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var _slider = ((ParameterSliderTransform)bindable)._slider;
            if (_slider == null) { throw new Exception("bindable._slider should be assigned in xaml"); }
            // Uses the new digit count directly: 0 digits makes the slider snap to whole numbers,
            // and any other count allows fractional values.
            _slider.WholeNumbers = (int)newValue == 0;
        }

        private void __InitComponentRuntime()
        {
            var nameScope = NameScope.GetNameScope(this.LoadFromXaml(typeof(ParameterSliderTransform)));
            _root = (RectTransform)nameScope.FindByName("_root");
            _grayRect = (RectTransform)nameScope.FindByName("_grayRect");
            _fillRect = (RectTransform)nameScope.FindByName("_fillRect");
            _slider = (Slider)nameScope.FindByName("_slider");
        }

        /// <summary>
        /// Caches the track length along the current axis (height when vertical, width otherwise),
        /// then resizes the fill. A 200-wide horizontal rect with a fill ratio of 0.25 gives a
        /// 50-unit fill.
        /// </summary>
        private void OnDimensionChange(UnityEngine.RectTransform rect)
        {
            _fillLength = Vertical ? rect.rect.height : rect.rect.width;
            UpdateFillScale();
        }

        /// <summary>
        /// Both rectangles are 2 units thick across the axis and stretched along it. When
        /// Bidirectional, the fill is anchored from the middle (0.5) to the far end.
        /// </summary>
        private void UpdateFillLayout()
        {
            if (_grayRect == null) { throw new Exception("_grayRect should be assigned in xaml"); }
            if (_fillRect == null) { throw new Exception("_fillRect should be assigned in xaml"); }
            if (Vertical)
            {
                _grayRect.X = new Sized() { SizeDelta = 2f };
                _grayRect.Y = new Stretch();
                _fillRect.X = new Sized() { SizeDelta = 2f };
                if (Bidirectional)
                {
                    _fillRect.Y = new Stretch() { Pivot = 0, AnchorMin = 0.5f, AnchorMax = 1 };
                }
                else
                {
                    _fillRect.Y = new Stretch() { Pivot = 0 };
                }
            }
            else
            {
                _grayRect.X = new Stretch();
                _grayRect.Y = new Sized() { SizeDelta = 2f };
                _fillRect.Y = new Sized() { SizeDelta = 2f };
                if (Bidirectional)
                {
                    _fillRect.X = new Stretch() { Pivot = 0, AnchorMin = 0.5f, AnchorMax = 1 };
                }
                else
                {
                    _fillRect.X = new Stretch() { Pivot = 0 };
                }
            }
        }

        private void UpdateFillScale()
        {
            if (_fillRect == null) { throw new Exception("_fillRect should be assigned in xaml"); }
            float fillScale;
            float pivot;
            float anchor;
            if (Bidirectional)
            {
                // Offset from the midpoint, clamped to ±0.5. With Min 0, Max 1 and Value 0.8 this
                // gives 0.3, a fill of 0.3 × length growing from the centre toward the max end.
                fillScale = Mathf.Clamp((Value - MinValue) / (MaxValue - MinValue) - 0.5f, -0.5f, 0.5f);
                anchor = 0.5f;
                // Non-positive offsets are negated, and pivot 1 makes the fill grow from the
                // centre back toward the min end. Value 0.2 gives length 0.3 in that direction,
                // and Value exactly at the midpoint gives zero length.
                if (fillScale > 0)
                {
                    pivot = 0;
                }
                else
                {
                    fillScale = -fillScale;
                    pivot = 1;
                }
            }
            else
            {
                // Fraction of the range, clamped to 0..1 and anchored at the start, so Value 0.25
                // in 0..1 fills a quarter of the length. The ratio divides by MaxValue - MinValue,
                // so the two limits are expected to differ.
                fillScale = Mathf.Clamp((Value - MinValue) / (MaxValue - MinValue), 0f, 1f);
                pivot = 0;
                anchor = 0;
            }
            if (Vertical)
            {
                // Replaces the main-axis setting from UpdateFillLayout with a fixed size, which is
                // why this must run after layout.
                _fillRect.Y = new Sized() { SizeDelta = _fillLength * fillScale, Pivot = pivot, Anchor = anchor };
            }
            else
            {
                _fillRect.X = new Sized() { SizeDelta = _fillLength * fillScale, Pivot = pivot, Anchor = anchor };
            }
        }

        private void ChangeSliderDirection()
        {
            if (_slider == null) { throw new Exception("_slider should be assigned in xaml"); }
            if (_root == null) { throw new Exception("_root should be assigned in xaml"); }
            // Vertical sliders run bottom to top and horizontal ones left to right; the root is 10
            // units thick across the axis and stretched along it.
            _slider.Direction = Vertical ? UnityEngine.UI.Slider.Direction.BottomToTop : UnityEngine.UI.Slider.Direction.LeftToRight;
            if (Vertical)
            {
                _root.X = new Sized() { SizeDelta = 10f };
                _root.Y = new Stretch();
            }
            else
            {
                _root.X = new Stretch();
                _root.Y = new Sized() { SizeDelta = 10f };
            }
        }

        public ParameterSliderTransform()
        {
            // InitializeComponent comes first so the named rectangles and slider exist before the
            // setup calls, which throw if any is missing.
            InitializeComponent();
            ChangeSliderDirection();
            UpdateFillLayout();
            UpdateFillScale();
        }



        /// <summary>
        /// Track length along the slider axis. It stays 0 until OnDimensionChange runs, so the fill
        /// starts with no size.
        /// </summary>
        private float _fillLength;
    }

    /// <summary>
    /// Converter that shows a 0..1 fraction as a percentage and turns edited percentages back into
    /// fractions.
    /// </summary>
    public sealed class PercentageConverter : IValueConverter
    {
        /// <summary>
        /// Accepts float or double and returns float, double or int. For example, 0.25f becomes 25,
        /// and 0.129 converted to int gives 12 because the cast truncates.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double result;
            if (value is float vFloat)
            {
                result = vFloat * 100d;
            }
            else if (value is double vDouble)
            {
                result = vDouble * 100;
            }
            else
            {
                throw new ArgumentException("PercentageConverter Convert can only accept floats and doubles");
            }

            if (targetType == typeof(float))
            {
                return (float)result;
            }
            else if (targetType == typeof(double))
            {
                return result;
            }
            else if (targetType == typeof(int))
            {
                return (int)result;
            }
            throw new ArgumentException("PercentageConverter can only convert to float, double, and int");
        }

        /// <summary>
        /// Divides by 100 and also accepts int input, so 25 becomes 0.25. Int is not an allowed
        /// target here; only float and double come back.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double result;
            if (value is float vFloat)
            {
                result = vFloat / 100d;
            }
            else if (value is double vDouble)
            {
                result = vDouble / 100;
            }
            else if (value is int vInt)
            {
                result = vInt / 100d;
            }
            else
            {
                throw new ArgumentException("PercentageConverter ConvertBack can only accept floats, doubles and ints");
            }

            if (targetType == typeof(float))
            {
                return (float)result;
            }
            else if (targetType == typeof(double))
            {
                return result;
            }
            throw new ArgumentException("PercentageConverter can only convert back to float, double");
        }
    }
}
