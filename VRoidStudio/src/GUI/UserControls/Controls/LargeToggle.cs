using Mux.Markup;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// A toggle over the whole rect; what it holds is its label. IsOn follows the toggle two-way.
    /// </summary>
    public sealed class LargeToggle : RectTransform
    {
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(
            nameof(IsOn), typeof(bool), typeof(LargeToggle), false, BindingMode.TwoWay);

        public bool IsOn { get => (bool)GetValue(IsOnProperty); set => SetValue(IsOnProperty, value); }

        public LargeToggle()
        {
            var toggle = new Mux.Markup.Toggle();
            toggle.SetBinding(Mux.Markup.Toggle.IsOnProperty, new Binding(nameof(IsOn), BindingMode.TwoWay, source: this));
            Add(toggle);
        }
    }
}
