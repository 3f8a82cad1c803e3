/*
 * Provides a two-option tab control loaded from XAML, where IsLeft and IsRight mark the selected
 * side and LeftText and RightText label the sides. A click flips the selection and reports the new
 * IsLeft value through the OnClick event.
 */
using System;
using Xamarin.Forms;


namespace MilaBex.UI.View
{
    public class ExportTabTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Receives true when the left side is selected after a click, false when the right side
        /// is.
        /// </summary>
        public event Action<bool> OnClick;

        public ExportTabTransform()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults of IsLeft true and IsRight false start the pair consistent, with the left side
        /// selected.
        /// </summary>
        public static readonly BindableProperty IsLeftProperty = BindableProperty.Create(
            "IsLeft", typeof(bool), typeof(ExportTabTransform), true, BindingMode.TwoWay);
        public static readonly BindableProperty LeftTextProperty = BindableProperty.Create(
            "LeftText", typeof(string), typeof(ExportTabTransform), "LeftText");
        public static readonly BindableProperty IsRightProperty = BindableProperty.Create(
            "IsRight", typeof(bool), typeof(ExportTabTransform), false, BindingMode.TwoWay);
        public static readonly BindableProperty RightTextProperty = BindableProperty.Create(
            "RightText", typeof(string), typeof(ExportTabTransform), "RightText");

        public bool IsLeft
        {
            get { return (bool) GetValue(IsLeftProperty); }
            // Writes IsRight as the inverse so the flags stay opposite; this pairing lives in this
            // setter and the IsRight setter, so it applies to assignments made through these two
            // properties.
            set
            {
                SetValue(IsLeftProperty, value);
                SetValue(IsRightProperty, !value);
            }
        }
        public string LeftText
        {
            get { return (string) GetValue(LeftTextProperty); }
            set { SetValue(LeftTextProperty, value); }
        }
        public bool IsRight
        {
            get { return (bool) GetValue(IsRightProperty); }
            set
            {
                SetValue(IsRightProperty, value);
                SetValue(IsLeftProperty, !value);
            }
        }
        public string RightText
        {
            get { return (string) GetValue(RightTextProperty); }
            set { SetValue(RightTextProperty, value); }
        }

        void InitializeComponent()
        {
            this.__InitComponentRuntime();
        }
        /// <summary>
        /// Toggles through the IsLeft setter, which also updates IsRight, then raises OnClick:
        /// starting from IsLeft true, a click leaves IsLeft false and IsRight true and passes
        /// false.
        /// </summary>
        void OnClickDelegate()
        {
            IsLeft = !IsLeft;
            OnClick?.Invoke(IsLeft);
        }
        void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(ExportTabTransform));
        }
    }
}
