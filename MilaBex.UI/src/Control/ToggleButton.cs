/*
 * Composes a Picker and a label text under one RectTransform, and forwards its own properties to
 * them through bindings whose source is this control. IsOn and ActiveValue are bound two-way, so a
 * click on the picker flows back out to whatever is bound to this control. Value and the label
 * properties only flow inward. The picker is added before the label's RectTransform, so it is the
 * first child.
 */
using Mux.Markup;
using Xamarin.Forms;
using Font = UnityEngine.Font;

namespace MilaBex.UI.Control
{
    /// <summary>
    /// A toggle that shows its label text in the given font; IsOn follows the toggle two-way. As a picker among toggles
    /// that share one ActiveValue, it is on while ActiveValue is its Value, and turning it on makes ActiveValue its Value.
    /// </summary>
    public sealed class ToggleButton : RectTransform
    {
        /// <summary>
        /// Two-way by default, so a binding on IsOn without an explicit mode still receives the
        /// picker's changes.
        /// </summary>
        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(
            nameof(IsOn), typeof(bool), typeof(ToggleButton), false, BindingMode.TwoWay);

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value), typeof(object), typeof(ToggleButton), null);

        /// <summary>
        /// Also two-way by default, so the shared value a group of these buttons binds to can be
        /// written from any of them.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create(
            nameof(ActiveValue), typeof(object), typeof(ToggleButton), null, BindingMode.TwoWay);

        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(
            nameof(LabelText), typeof(string), typeof(ToggleButton), "");

        public static readonly BindableProperty LabelFontProperty = BindableProperty.Create(
            nameof(LabelFont), typeof(Font), typeof(ToggleButton), null);

        public bool IsOn { get => (bool)GetValue(IsOnProperty); set => SetValue(IsOnProperty, value); }

        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public object ActiveValue { get => GetValue(ActiveValueProperty); set => SetValue(ActiveValueProperty, value); }

        public string LabelText { get => (string)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }

        public Font LabelFont { get => (Font)GetValue(LabelFontProperty); set => SetValue(LabelFontProperty, value); }

        public ToggleButton()
        {
            var toggle = new MilaBex.UI.View.Picker();
            toggle.SetBinding(Toggle.IsOnProperty, new Binding(nameof(IsOn), BindingMode.TwoWay, source: this));
            toggle.SetBinding(MilaBex.UI.View.Picker.ValueProperty, new Binding(nameof(Value), source: this));
            toggle.SetBinding(MilaBex.UI.View.Picker.ActiveValueProperty, new Binding(nameof(ActiveValue), BindingMode.TwoWay, source: this));
            Add(toggle);
            var label = new Text();
            label.SetBinding(Text.ContentProperty, new Binding(nameof(LabelText), source: this));
            label.SetBinding(Text.FontProperty, new Binding(nameof(LabelFont), source: this));
            // The label Text is wrapped in its own child RectTransform, added after the picker.
            var labelTransform = new RectTransform { label };
            Add(labelTransform);
        }
    }
}
