/*
 * Builds one TextFieldTransform child and binds its placeholder, text and character limit to the
 * same-named properties here. Only Text is two-way, so typing reaches whatever Text is bound to,
 * while the other two only flow inward.
 */
using Xamarin.Forms;

namespace MilaBex.UI.Texts
{
    /// <summary>
    /// An input field with its decorations (focus ring, placeholder, character count): the text field
    /// view, whose size it takes, edited two-way through Text and kept within CharacterLimit characters.
    /// </summary>
    public sealed class DecorationedInputFieldTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(
            nameof(Placeholder), typeof(string), typeof(DecorationedInputFieldTransform), null);

        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(DecorationedInputFieldTransform), "", BindingMode.TwoWay);

        /// <summary>
        /// Defaults to 0, and the field receives the value unchanged.
        /// </summary>
        public static readonly BindableProperty CharacterLimitProperty = BindableProperty.Create(
            nameof(CharacterLimit), typeof(int), typeof(DecorationedInputFieldTransform), 0);

        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public int CharacterLimit { get => (int)GetValue(CharacterLimitProperty); set => SetValue(CharacterLimitProperty, value); }

        public DecorationedInputFieldTransform()
        {
            var field = new View.TextFieldTransform();
            field.SetBinding(View.TextFieldTransform.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
            // Two-way, so text edited in the field is written back to Text.
            field.SetBinding(View.TextFieldTransform.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            field.SetBinding(View.TextFieldTransform.CharacterLimitProperty, new Binding(nameof(CharacterLimit), source: this));
            // The VerticalLayoutGroup is added to this transform before the field, so this
            // transform lays out the field as its child.
            Add(new Mux.Markup.VerticalLayoutGroup());
            Add(field);
        }
    }
}
