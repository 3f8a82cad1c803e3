/*
 * Wraps one View.Text with rich text enabled, and forwards Str, Color and Font to it through
 * bindings sourced from this transform.
 */
using Xamarin.Forms;
using Color = UnityEngine.Color;
using Font = UnityEngine.Font;

namespace MilaBex.UI.Texts
{
    /// <summary>
    /// A text whose string may carry rich-text decoration tags (bold, italic, colour, size), drawn
    /// with them applied, in the given colour and font.
    /// </summary>
    public sealed class DecorationedTextTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Null by default, and the binding passes that null on to the inner text's content.
        /// </summary>
        public static readonly BindableProperty StrProperty = BindableProperty.Create(
            nameof(Str), typeof(string), typeof(DecorationedTextTransform), null);

        /// <summary>
        /// Black by default.
        /// </summary>
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(DecorationedTextTransform), Color.black);

        public static readonly BindableProperty FontProperty = BindableProperty.Create(
            nameof(Font), typeof(Font), typeof(DecorationedTextTransform), null);

        public string Str { get => (string)GetValue(StrProperty); set => SetValue(StrProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public Font Font { get => (Font)GetValue(FontProperty); set => SetValue(FontProperty, value); }

        public DecorationedTextTransform()
        {
            // Rich text is switched on in the initializer, before the bindings below deliver any
            // content.
            var text = new View.Text { IsSupportRichText = true };
            // The bindings target Mux.Markup.Text properties on the View.Text instance. They use
            // this transform as source, not the inherited BindingContext.
            text.SetBinding(Mux.Markup.Text.ContentProperty, new Binding(nameof(Str), source: this));
            text.SetBinding(Mux.Markup.Text.ColorProperty, new Binding(nameof(Color), source: this));
            text.SetBinding(Mux.Markup.Text.FontProperty, new Binding(nameof(Font), source: this));
            Add(text);
        }
    }
}
