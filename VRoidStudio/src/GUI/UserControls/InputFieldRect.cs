/*
 * Builds an input field whose text is drawn by a Text child. Text is bound both ways to the
 * field's text, and ContentType is passed to the field's content type, so callers set both here
 * instead of on the field.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
    /// <summary>
    /// A rect holding an input field whose text shows in a Text filling the rect. Text is two-way:
    /// typing writes it back to the binding source.
    /// </summary>
    internal sealed class InputFieldRect : RectTransform
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text), typeof(string), typeof(InputFieldRect), "", BindingMode.TwoWay);

        public static readonly BindableProperty ContentTypeProperty = BindableProperty.Create(
            nameof(ContentType), typeof(UnityEngine.UI.InputField.ContentType), typeof(InputFieldRect),
            UnityEngine.UI.InputField.ContentType.Standard);

        public string Text
        {
            get => (string) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public UnityEngine.UI.InputField.ContentType ContentType
        {
            get => (UnityEngine.UI.InputField.ContentType) GetValue(ContentTypeProperty);
            set => SetValue(ContentTypeProperty, value);
        }

        public InputFieldRect()
        {
            // With rich text off, typed markup such as <b> is drawn as plain characters rather
            // than read as a style tag.
            var text = new Text { SupportRichText = false };
            var inputField = new InputField();
            inputField.SetBinding(InputField.TextComponentProperty, new Binding(nameof(text.Body), source: text));
            // Two-way on both sides, so a value bound into Text shows in the field and typing
            // updates Text.
            inputField.SetBinding(InputField.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
            inputField.SetBinding(InputField.ContentTypeProperty, new Binding(nameof(ContentType), source: this));

            Add(new RectTransform { text });
            Add(inputField);
        }
    }
}
