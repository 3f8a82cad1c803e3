/*
 * Extends SecondaryButton with a label, placed in its own RectTransform child, whose content is
 * bound to Text, so each new Text, set by code or by binding, is what the button shows.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// A button that shows Text; a click raises OnClick.
    /// </summary>
    public sealed class PrimaryButton : SecondaryButton
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(PrimaryButton), "");

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public PrimaryButton()
        {
            var label = new Mux.Markup.Text();
            label.SetBinding(Mux.Markup.Text.ContentProperty, new Binding(nameof(Text), source: this));
            Add(new Mux.Markup.RectTransform { label });
        }
    }
}
