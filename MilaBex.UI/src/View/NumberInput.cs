/*
 * Numeric input view that keeps a float Value and a formatted TextValue string in step. Its layout
 * is loaded from XAML, and the input field named _field is looked up there. A change to Value or
 * to NumberDecimalDigits reformats TextValue with the current culture and that digit count, and
 * NumberDecimalDigits also switches the field between integer and decimal entry. When editing
 * ends, TextValue is parsed back into Value, and text that cannot be parsed is replaced by the
 * formatted current Value. The initial text is produced once in AwakeInMainThread.
 */
using System;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Font = UnityEngine.Font;
using RectTransform = Mux.Markup.RectTransform;
using UnityEngine;
using MilaBex.UI.Component;
using System.Collections.Concurrent;
using System.Globalization;

namespace MilaBex.UI.View
{
    public partial class NumberInput : RectTransform
    {

        public static readonly BindableProperty InteractableProperty =
            BindableProperty.Create("Interactable",
                typeof(bool), typeof(NumberInput), true, BindingMode.OneWay);

        public bool Interactable
        {
            get => (bool)GetValue(InteractableProperty);
            set => SetValue(InteractableProperty, value);
        }

        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create("Label",
                typeof(string), typeof(NumberInput), "", BindingMode.OneWay);

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public static readonly BindableProperty BidirectionalProperty =
            BindableProperty.Create("Bidirectional",
                typeof(bool), typeof(NumberInput), false, BindingMode.OneWay);

        public bool Bidirectional
        {
            get => (bool)GetValue(BidirectionalProperty);
            set => SetValue(BidirectionalProperty, value);
        }

        /// <summary>
        /// Two-way so a Value parsed in OnEndEdit flows back to the bound source; its change
        /// callback regenerates TextValue.
        /// </summary>
        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value",
                typeof(float), typeof(NumberInput), 0f, BindingMode.TwoWay, propertyChanged: OnValuePropertyChanged);

        public float Value
        {
            get => (float)GetValue(ValueProperty);
            set
            {
                // A value within Mathf.Approximately's tolerance of the current one counts as
                // unchanged, so there is no SetValue, no change callback and no reformat; setting
                // 0.5f again when Value is already 0.5f leaves TextValue as it is.
                if (Mathf.Approximately(Value, value))
                {
                    return;
                }
                SetValue(ValueProperty, value);
            }
        }

        public static readonly BindableProperty MinValueProperty =
            BindableProperty.Create("MinValue",
                typeof(float), typeof(NumberInput), 0f);

        public float MinValue
        {
            get => (float)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        public static readonly BindableProperty MaxValueProperty =
            BindableProperty.Create("MaxValue",
                typeof(float), typeof(NumberInput), 1f);

        public float MaxValue
        {
            get => (float)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }


        /// <summary>
        /// Text shown in the field; FormatTextValue overwrites it whenever Value or
        /// NumberDecimalDigits changes, and OnEndEdit reads it.
        /// </summary>
        public static readonly BindableProperty TextValueProperty =
            BindableProperty.Create("TextValue",
                typeof(string), typeof(NumberInput), "");

        public string TextValue
        {
            get => (string)GetValue(TextValueProperty);
            set => SetValue(TextValueProperty, value);
        }

        /// <summary>
        /// Default is 3 decimal places, and 0 makes the field integer-only. The count is copied
        /// into NumberFormatInfo.NumberDecimalDigits, which throws ArgumentOutOfRangeException for
        /// values below 0 or above 99.
        /// </summary>
        public static readonly BindableProperty NumberDecimalDigitsProperty =
            BindableProperty.Create("NumberDecimalDigits",
                typeof(int), typeof(NumberInput), 3,
                propertyChanged: OnNumberDecimalDigitsPropertyChanged);

        public int NumberDecimalDigits
        {
            get => (int)GetValue(NumberDecimalDigitsProperty);
            set
            {
                SetValue(NumberDecimalDigitsProperty, value);
            }
        }

        public static readonly BindableProperty InputFieldWidthProperty =
            BindableProperty.Create("InputFieldWidth",
                typeof(float), typeof(NumberInput), 60f);

        public float InputFieldWidth
        {
            get => (float)GetValue(InputFieldWidthProperty);
            set => SetValue(InputFieldWidthProperty, value);
        }

        public static readonly BindableProperty InputFieldHeightProperty =
            BindableProperty.Create("InputFieldHeight",
                typeof(float), typeof(NumberInput), 16f);

        public float InputFieldHeight
        {
            get => (float)GetValue(InputFieldHeightProperty);
            set => SetValue(InputFieldHeightProperty, value);
        }

        public static readonly BindableProperty LabelFontProperty =
            BindableProperty.Create("LabelFont",
                typeof(Font), typeof(NumberInput));

        public Font LabelFont
        {
            get => (Font)GetValue(LabelFontProperty);
            set => SetValue(LabelFontProperty, value);
        }

        public static readonly BindableProperty NumberFontProperty =
            BindableProperty.Create("NumberFont",
                typeof(Font), typeof(NumberInput));

        public Font NumberFont
        {
            get => (Font)GetValue(NumberFontProperty);
            set => SetValue(NumberFontProperty, value);
        }

        private void __InitComponentRuntime()
        {
            // If no element is named _field, the field stays null and UpdateTextValueFormat
            // reports it by throwing.
            var nameScope = NameScope.GetNameScope(this.LoadFromXaml(typeof(NumberInput)));
            _field = (InputField)nameScope.FindByName("_field");
        }

        protected override void AwakeInMainThread()
        {
            base.AwakeInMainThread();
            // Value's change callback runs only when Value changes, so the text for the starting
            // Value (0 by default) is produced here.
            TextValue = FormatTextValue();
        }

        public NumberInput()
        {
            InitializeComponent();
        }

        private static void OnValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((NumberInput)bindable).UpdateTextValue();
        }

        private static void OnNumberDecimalDigitsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((NumberInput)bindable).UpdateTextValueFormat();
        }

        private void UpdateTextValueFormat()
        {
            // Reached from the NumberDecimalDigits callback, so a digit change before the XAML has
            // assigned _field throws.
            if (_field == null) { throw new Exception("_field field not assigned in xaml"); }
            
            // Zero digits restrict typing to integers; any other count allows decimal input.
            _field.ContentType = NumberDecimalDigits == 0 ? UnityEngine.UI.InputField.ContentType.IntegerNumber : UnityEngine.UI.InputField.ContentType.DecimalNumber;
            UpdateTextValue();
        }

        private void UpdateTextValue()
        {
            TextValue = FormatTextValue();
        }

        protected void OnEndEdit(string value)
        {
            try
            {
                // Parses TextValue, not the value argument, with the current culture, the same
                // culture FormatTextValue uses. With 3 digits, typing 2.5 sets Value to 2.5, and
                // that change reformats the text to 2.500.
                Value = float.Parse(TextValue);
            }
            catch
            {
                // Any parse failure, such as empty or non-numeric text, restores the text for the
                // unchanged Value.
                UpdateTextValue();
            }
        }


        private NumberFormatInfo GetCurrentNumberFormatInfo()
        {
            // The current culture's info can be read-only and is shared, so a clone is taken and
            // the digit change below stays local to this control.
            return (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
        }

        private NumberFormatInfo GetDigitLimitedCurrentNumberFormatInfo()
        {
            var numberFormatInfo = GetCurrentNumberFormatInfo();
            numberFormatInfo.NumberDecimalDigits = NumberDecimalDigits;
            return numberFormatInfo;
        }

        private string FormatTextValue()
        {
            var numberFormatInfo = GetDigitLimitedCurrentNumberFormatInfo();
            // The "F" specifier without a precision takes its decimal count from the provider, so
            // Value 1.23456 gives 1.235 with 3 digits and 1 with 0 digits.
            return Value.ToString("F", numberFormatInfo);
        }

    }
}
