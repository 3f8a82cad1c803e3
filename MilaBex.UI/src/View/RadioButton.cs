/*
 * A RectTransform view whose content comes from its paired XAML. It exposes IsOn, Text and Group
 * as bindable properties for that markup and for callers to bind. Group takes a Unity ToggleGroup,
 * and the constructor loads the markup through InitializeComponent.
 */
using Mux.Markup;
using UnityEngine.UI;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed partial class RadioButton : RectTransform
    {
        /// <summary>
        /// Two-way by default, so a change of state made inside the markup is written back to
        /// whatever IsOn is bound to.
        /// </summary>
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create("IsOn", typeof(bool), typeof(RadioButton), false, BindingMode.TwoWay);

        public static readonly BindableProperty TextProperty = BindableProperty.Create("Text", typeof(string), typeof(RadioButton), default, BindingMode.OneWay);

        public static readonly BindableProperty GroupProperty = BindableProperty.Create("Group", typeof(ToggleGroup), typeof(RadioButton), default, BindingMode.OneWay);

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsOn
        {
            get => (bool) GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }

        public ToggleGroup Group
        {
            get => (ToggleGroup) GetValue(GroupProperty);
            set => SetValue(GroupProperty, value);
        }

        public RadioButton()
        {
            InitializeComponent();
        }

        private void __InitComponentRuntime()
        {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(RadioButton));
        }
    }
}
