/*
 * Wraps a unified colour picker and keeps two forms of one colour in step: Color as a Unity colour
 * and CurrentColor as a ScreenColor. Each property's change callback writes the other. The unified
 * picker edits Color two-way and receives the palette.
 */
using MilaBex.UI.View;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI
{
    /// <summary>
    /// The colour picker the editors' panels place: the unified picker edits Color and shows the
    /// ColorPalette's wells, and CurrentColor carries the same colour as a ScreenColor for the panels
    /// that bind one.
    /// </summary>
    public sealed class ColorPicker : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(Color), typeof(ColorPicker), Color.black);

        public static readonly BindableProperty ColorPaletteProperty = BindableProperty.Create(
            nameof(ColorPalette), typeof(ColorPaletteViewModel), typeof(ColorPicker));

        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(ColorPicker), Color.white, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var picker = (ColorPicker)bindable;
                // This comparison stops the update loop. Setting CurrentColor writes Color, and
                // when Color then already matches CurrentColor.Color, no new ScreenColor is made.
                // For example, setting CurrentColor to S sets Color to S.Color, whose callback
                // finds the two equal and stops.
                if (picker.CurrentColor.Color != (Color)newValue) picker.CurrentColor = ScreenColor.FromUnityColor((Color)newValue);
            });

        public static readonly BindableProperty CurrentColorProperty = BindableProperty.Create(
            nameof(CurrentColor), typeof(ScreenColor), typeof(ColorPicker), default(ScreenColor), BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((ColorPicker)bindable).Color = ((ScreenColor)newValue).Color);

        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public ColorPaletteViewModel ColorPalette { get => (ColorPaletteViewModel)GetValue(ColorPaletteProperty); set => SetValue(ColorPaletteProperty, value); }
        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
        public ScreenColor CurrentColor { get => (ScreenColor)GetValue(CurrentColorProperty); set => SetValue(CurrentColorProperty, value); }

        public ColorPicker()
        {
            var unifiedPicker = new UnifiedColorPickerTransform();
            // TwoWay, so a colour chosen in the unified picker lands in Color and from there in
            // CurrentColor.
            unifiedPicker.SetBinding(UnifiedColorPickerTransform.ColorProperty, new Binding(nameof(Color), BindingMode.TwoWay, source: this));
            unifiedPicker.SetBinding(UnifiedColorPickerTransform.ColorPaletteProperty, new Binding(nameof(ColorPalette), source: this));
            Add(unifiedPicker);
        }
    }
}
