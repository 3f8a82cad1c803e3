/*
 * Keeps a float Value and its text form TextValue in step for a numeric input field with a slider,
 * rounding both to NumberDecimalDigits in the current culture. OnTextValueChanged parses text
 * edits and pushes them into Value. OnValueChanged formats Value changes and pushes them into
 * TextValue. The encoded and decoded fields hold the last text written and the last rounded
 * number, so each callback can tell its own echo from a real change and the two two-way properties
 * do not bounce back and forth. Deselecting the field rewrites the text in full format.
 */
using System.Globalization;
using Mux.Markup;
using UnityEngine.UI;
using Xamarin.Forms;
using static VRoidStudio.GUI.UserControls.Style;

namespace VRoidStudio.GUI.UserControls
{
    public sealed partial class NumberInput : RectTransform
    {
        /// <summary>
        /// Defaults to true; a change recolours the fill image through SetFillColor.
        /// </summary>
        public static readonly BindableProperty InteractableProperty
            = BindableProperty.Create(nameof(Interactable), typeof(bool), typeof(Button), true,
                BindingMode.OneWay, propertyChanged: OnInteractableChanged);

        public static readonly BindableProperty LabelProperty
            = BindableProperty.Create(nameof(Label), typeof(string), typeof(NumberInput));

        public static readonly BindableProperty MaxValueProperty
            = BindableProperty.Create(nameof(MaxValue), typeof(float), typeof(NumberInput), 1f);

        public static readonly BindableProperty MinValueProperty
            = BindableProperty.Create(nameof(MinValue), typeof(float), typeof(NumberInput), 0f);

        /// <summary>
        /// Sets how many decimals "F" formatting keeps; 0 also switches the field and slider to
        /// whole numbers.
        /// </summary>
        public static readonly BindableProperty NumberDecimalDigitsProperty
            = BindableProperty.Create(nameof(NumberDecimalDigits), typeof(int), typeof(NumberInput), 2,
                BindingMode.OneWay, propertyChanged: OnNumberDecimalDigitsChanged);

        public static readonly BindableProperty TextValueProperty
            = BindableProperty.Create(nameof(TextValue), typeof(string), typeof(NumberInput), null,
                BindingMode.TwoWay, propertyChanged: OnTextValueChanged);

        public static readonly BindableProperty ValueProperty
            = BindableProperty.Create(nameof(Value), typeof(float), typeof(NumberInput), 0f,
                BindingMode.TwoWay, propertyChanged: OnValueChanged);

        public static readonly BindableProperty InputFieldWidthProperty
            = BindableProperty.Create(nameof(InputFieldWidth), typeof(float), typeof(NumberInput), 30f);

        /// <summary>
        /// Holds the last number taken from text or from Value after rounding to
        /// NumberDecimalDigits; OnValueChanged compares against it to skip changes that do not
        /// alter the shown precision.
        /// </summary>
        private float decoded;
        /// <summary>
        /// Holds the last text this control wrote into TextValue, so OnTextValueChanged can ignore
        /// that echo instead of parsing it again.
        /// </summary>
        private string encoded;

        public bool Interactable
        {
            get => (bool) GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        public string Label
        {
            get => (string) GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public float MaxValue
        {
            get => (float) GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public float MinValue
        {
            get => (float) GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public int NumberDecimalDigits
        {
            get => (int) GetValue(NumberDecimalDigitsProperty);
            set => SetValue(NumberDecimalDigitsProperty, value);
        }

        public string TextValue
        {
            get => (string) GetValue(TextValueProperty);
            set => SetValue(TextValueProperty, value);
        }

        public float Value
        {
            get => (float) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public float InputFieldWidth
        {
            get => (float) GetValue(InputFieldWidthProperty);
            set => SetValue(InputFieldWidthProperty, value);
        }


        public NumberInput()
        {
            // UpdateTextValueFormat and SetFillColor use inputFieldRect, slider and fillImage, so
            // they run after InitializeComponent.
            InitializeComponent();
            UpdateTextValueFormat();
            SetFillColor();
        }


        private void SetFillColor() => fillImage.Color = Interactable ? CheckBgColor : CheckBgDisableColor;

        private static void OnInteractableChanged(BindableObject sender, object oldValue, object newValue)
            => ((NumberInput) sender).SetFillColor();

        private static void OnNumberDecimalDigitsChanged(BindableObject sender, object oldValue, object newValue)
            => ((NumberInput) sender).UpdateTextValueFormat();

        private static void OnTextValueChanged(BindableObject sender, object oldValue, object newValue)
        {
            var numberInput = (NumberInput) sender;

            var text = (string) newValue;

            // Text equal to encoded came from this control, so it is skipped; unparsable text,
            // such as a half-typed entry, leaves Value unchanged.
            if (numberInput.encoded != text
                && TryParseWithNumberFormatInfo(text, numberInput.GetCurrentNumberFormatInfo(), out var result))
            {
                // Rounds by formatting and parsing again. For example, with 2 digits in a culture
                // using '.', "0.456" parses to 0.456, formats to "0.46" and becomes 0.46.
                // OnValueChanged then sees equal strings and leaves the typed text alone until
                // deselect.
                var limitedNumberFormatInfo = numberInput.GetDigitLimitedCurrentNumberFormatInfo();
                var decoded = float.Parse(result.ToString("F", limitedNumberFormatInfo),
                    numberInput.GetCurrentNumberFormatInfo());
                numberInput.decoded = decoded;
                // decoded is set before Value so the OnValueChanged this triggers finds them equal
                // and does not overwrite the text the user is typing.
                numberInput.Value = decoded;
            }
        }

        private static void OnValueChanged(BindableObject sender, object oldValue, object newValue)
        {
            var numberInput = (NumberInput) sender;

            var value = (float) newValue;
            var limitedNumberFormatInfo = numberInput.GetDigitLimitedCurrentNumberFormatInfo();
            var decodedStr = numberInput.decoded.ToString("F", limitedNumberFormatInfo);
            var valueStr = value.ToString("F", limitedNumberFormatInfo);

            // Only a change visible at the current precision rewrites the text. With 2 digits, a
            // move from 0.461 to 0.464 shows "0.46" both times and leaves the text alone.
            if (decodedStr != valueStr)
            {
                numberInput.encoded = numberInput.FormatTextValue();
                numberInput.decoded = float.Parse(valueStr, numberInput.GetCurrentNumberFormatInfo());
                numberInput.TextValue = numberInput.encoded;
            }
        }


        private void UpdateTextValueFormat()
        {
            // With 0 digits the field accepts only integers and the slider snaps to whole numbers.
            inputFieldRect.ContentType = NumberDecimalDigits == 0 ? UnityEngine.UI.InputField.ContentType.IntegerNumber : UnityEngine.UI.InputField.ContentType.DecimalNumber;
            slider.WholeNumbers = NumberDecimalDigits == 0;

            // Setting encoded first makes the following TextValue assignment pass through
            // OnTextValueChanged without being parsed.
            encoded = FormatTextValue();
            TextValue = encoded;
        }

        /// <summary>
        /// Replaces whatever was typed, for example "0.456", with Value in full format such as
        /// "0.46".
        /// </summary>
        private void OnDeselect(UnityEngine.EventSystems.BaseEventData data)
        {
            encoded = FormatTextValue();
            TextValue = encoded;
        }


        private string FormatTextValue()
        {
            var limitedNumberFormat = GetDigitLimitedCurrentNumberFormatInfo();
            return Value.ToString("F", limitedNumberFormat);
        }

        /// <summary>
        /// "F" without a precision uses NumberDecimalDigits from the format info, so setting it
        /// here fixes the decimal count for every format call that uses this result.
        /// </summary>
        private NumberFormatInfo GetDigitLimitedCurrentNumberFormatInfo()
        {
            var numberFormatInfo = GetCurrentNumberFormatInfo();
            numberFormatInfo.NumberDecimalDigits = NumberDecimalDigits;
            return numberFormatInfo;
        }

        /// <summary>
        /// Cloning gives a writable copy, so changing its digit count does not touch the shared
        /// culture info.
        /// </summary>
        private NumberFormatInfo GetCurrentNumberFormatInfo() =>
            (NumberFormatInfo) NumberFormatInfo.CurrentInfo.Clone();


        /// <summary>
        /// Any exception from float.Parse, for example on null or non-numeric text, yields false
        /// with result 0.
        /// </summary>
        private static bool TryParseWithNumberFormatInfo(string s, NumberFormatInfo numberFormatInfo,
            out float result)
        {
            try
            {
                result = float.Parse(s, numberFormatInfo);
            }
            catch
            {
                result = 0;
                return false;
            }

            return true;
        }
    }
}
