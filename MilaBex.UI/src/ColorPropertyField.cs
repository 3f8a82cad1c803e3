/*
 * A property-panel row that pairs a text label with a colour picker. The row's Color and
 * ColorPalette are bound two-way to the picker's CurrentColor and ColorPalette. A colour picked in
 * the picker therefore flows out through the row's own bindings, and a colour set on the row
 * reaches the picker.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI
{
    /// <summary>
    /// A labelled colour row of a property panel: the colour picker edits Color, with the palette
    /// it is given.
    /// </summary>
    public sealed class ColorPropertyField : RectTransform
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(
            nameof(Label), typeof(string), typeof(ColorPropertyField), "");

        public static readonly BindableProperty LabelColorProperty = BindableProperty.Create(
            nameof(LabelColor), typeof(UnityEngine.Color), typeof(ColorPropertyField), UnityEngine.Color.white);

        public static readonly BindableProperty ColorPaletteProperty = BindableProperty.Create(
            nameof(ColorPalette), typeof(ColorPaletteViewModel), typeof(ColorPropertyField), null, BindingMode.TwoWay);

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(ScreenColor), typeof(ColorPropertyField), default(ScreenColor), BindingMode.TwoWay);

        public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
        public UnityEngine.Color LabelColor { get => (UnityEngine.Color)GetValue(LabelColorProperty); set => SetValue(LabelColorProperty, value); }
        public ColorPaletteViewModel ColorPalette { get => (ColorPaletteViewModel)GetValue(ColorPaletteProperty); set => SetValue(ColorPaletteProperty, value); }
        public ScreenColor Color { get => (ScreenColor)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public ColorPropertyField()
        {
            var label = new Text();
            label.SetBinding(Text.ContentProperty, new Binding(nameof(Label), source: this));
            label.SetBinding(Text.ColorProperty, new Binding(nameof(LabelColor), source: this));
            // The label sits in its own rect child, separate from the picker.
            Add(new RectTransform { label });
            var picker = new ColorPicker();
            picker.SetBinding(ColorPicker.ColorPaletteProperty, new Binding(nameof(ColorPalette), BindingMode.TwoWay, source: this));
            // Binds CurrentColor, the ScreenColor side of the picker, because this row's Color is
            // a ScreenColor rather than a Unity colour.
            picker.SetBinding(ColorPicker.CurrentColorProperty, new Binding(nameof(Color), BindingMode.TwoWay, source: this));
            Add(picker);
        }
    }
}
