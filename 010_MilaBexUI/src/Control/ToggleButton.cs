using Mux.Markup;
using Xamarin.Forms;
using Font = UnityEngine.Font;

namespace MilaBex.UI.Control
{
    /// <summary>A toggle labelled with a text in the given font.</summary>
    public sealed class ToggleButton : RectTransform
    {
        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(
            nameof(LabelText), typeof(string), typeof(ToggleButton), string.Empty);

        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        public static readonly BindableProperty LabelFontProperty = BindableProperty.Create(
            nameof(LabelFont), typeof(Font), typeof(ToggleButton), null);

        public Font LabelFont
        {
            get => (Font)GetValue(LabelFontProperty);
            set => SetValue(LabelFontProperty, value);
        }

        public ToggleButton()
        {
            Add(new Toggle());
            var text = new Text();
            text.SetBinding(Text.ContentProperty, new Binding(nameof(LabelText), source: this));
            text.SetBinding(Text.FontProperty, new Binding(nameof(LabelFont), source: this));
            Add(new RectTransform { text });
        }
    }
}
