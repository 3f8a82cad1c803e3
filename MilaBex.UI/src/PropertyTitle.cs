/*
 * Wraps a single Text child whose content and colour are bound to Label and TextColor on this row,
 * so a change to either updates the text.
 */
using Mux.Markup;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI
{
    /// <summary>
    /// The title row of a property panel: its label in the given colour.
    /// </summary>
    public sealed class PropertyTitle : RectTransform
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label), typeof(string), typeof(PropertyTitle), null);

        /// <summary>
        /// Black unless markup sets another colour.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(Color), typeof(PropertyTitle), Color.black);

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }

        public PropertyTitle()
        {
            var text = new Text();
            // Both bindings use this row as source, so they work whatever BindingContext the row
            // inherits.
            text.SetBinding(Text.ContentProperty, new Binding(nameof(Label), source: this));
            text.SetBinding(Text.ColorProperty, new Binding(nameof(TextColor), source: this));
            Add(text);
        }
    }
}
