using System;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;

namespace MilaBex.UI.View
{
    /// <summary>
    /// An icon that shows an on/off state. A click raises Clicked and leaves IsOn alone: the
    /// bound source changes the state and IsOn follows it.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public sealed partial class IconToggle : RectTransform
    {
        public static readonly BindableProperty IsOnProperty
            = BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(IconToggle), false,
                propertyChanged: OnIsOnPropertyChanged);
        /// <summary>
        /// Bound to a theme colour chosen from IsOn; a direct set is replaced at the next IsOn change.
        /// </summary>
        public static readonly BindableProperty IconColorProperty
            = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(IconToggle), Color.black);

        public event Action Clicked;

        public bool IsOn
        {
            get { return (bool)GetValue(IsOnProperty); }
            set { SetValue(IsOnProperty, value); }
        }

        public Color IconColor
        {
            get { return (Color)GetValue(IconColorProperty); }
            set { SetValue(IconColorProperty, value); }
        }

        public IconToggle()
        {
            InitializeComponent();
            // The change callback does not run for the default value, so the off colour is bound here.
            UpdateIconColor();
        }

        private void OnClickDelegate()
        {
            Clicked?.Invoke();
        }

        private static void OnIsOnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((IconToggle)bindable).UpdateIconColor();
        }

        private void UpdateIconColor()
        {
            SetBinding(IconColorProperty, ViewModelBase.CreateColorBinding(IsOn ? "CaldatraBlue" : "TextLowEmphasis"));
        }
    }
}
