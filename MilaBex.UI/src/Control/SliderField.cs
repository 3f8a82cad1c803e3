using Mux.Markup;
using Xamarin.Forms;
using Font = UnityEngine.Font;
using Slider = Mux.Markup.Slider;

namespace MilaBex.UI.Control
{
    /// <summary>
    /// A labelled slider that shows its value beside it, each text in its given font; Value follows the slider two-way.
    /// </summary>
    public sealed class SliderField : RectTransform
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value), typeof(float), typeof(SliderField), 0f, BindingMode.TwoWay);

        public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(
            nameof(LabelText), typeof(string), typeof(SliderField), "");

        public static readonly BindableProperty LabelFontProperty = BindableProperty.Create(
            nameof(LabelFont), typeof(Font), typeof(SliderField), null);

        public static readonly BindableProperty ValueFontProperty = BindableProperty.Create(
            nameof(ValueFont), typeof(Font), typeof(SliderField), null);

        public float Value { get => (float)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public string LabelText { get => (string)GetValue(LabelTextProperty); set => SetValue(LabelTextProperty, value); }

        public Font LabelFont { get => (Font)GetValue(LabelFontProperty); set => SetValue(LabelFontProperty, value); }

        public Font ValueFont { get => (Font)GetValue(ValueFontProperty); set => SetValue(ValueFontProperty, value); }

        public SliderField()
        {
            var label = new Text();
            label.SetBinding(Text.ContentProperty, new Binding(nameof(LabelText), source: this));
            label.SetBinding(Text.FontProperty, new Binding(nameof(LabelFont), source: this));
            Add(new RectTransform { label });
            // Its one user sets the eyes' turning limits in degrees: the slider spans them up to 90, the widest angle that the
            // gaze controller (008 Component/GazeController) turns them from.
            var slider = new Slider { MaxValue = 90f };
            slider.SetBinding(Slider.ValueProperty, new Binding(nameof(Value), BindingMode.TwoWay, source: this));
            Add(new RectTransform { slider });
            var value = new Text();
            value.SetBinding(Text.ContentProperty, new Binding(nameof(Value), stringFormat: "{0:F3}", source: this));
            value.SetBinding(Text.FontProperty, new Binding(nameof(ValueFont), source: this));
            Add(new RectTransform { value });
        }
    }
}
