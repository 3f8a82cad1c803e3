/*
 * Defines two rect backdrops. One shows itself only while Target is non-null and forwards a click
 * on its full-size button. The other paints a single colour through an image.
 */
using System;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI.Backdrops
{
    /// <summary>
    /// A backdrop behind a dialog: shown while Target holds something, and a click on it raises Click.
    /// </summary>
    public sealed class FadeBackdropTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty TargetProperty = BindableProperty.Create(
            nameof(Target), typeof(object), typeof(FadeBackdropTransform), null, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((FadeBackdropTransform)bindable).IsActive = newValue != null);

        public object Target { get => GetValue(TargetProperty); set => SetValue(TargetProperty, value); }

        public event Action Click;

        public FadeBackdropTransform()
        {
            // Starts hidden because Target starts null, and no change callback fires for the
            // default value.
            IsActive = false;
            var button = new Mux.Markup.Button();
            // With no Click subscriber, a press does nothing.
            button.Click += () => Click?.Invoke();
            Add(button);
        }
    }

    /// <summary>A backdrop that fills its rect with one colour.</summary>
    public sealed class ColorBackdropTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty ColorProperty = BindableProperty.Create(
            nameof(Color), typeof(Color), typeof(ColorBackdropTransform), Color.clear,
            propertyChanged: (bindable, oldValue, newValue) => ((ColorBackdropTransform)bindable)._image.Color = (Color)newValue);

        /// <summary>
        /// Starts clear to match the property's default, since the change callback never runs for
        /// the default.
        /// </summary>
        private readonly Mux.Markup.Image _image = new Mux.Markup.Image { Color = Color.clear };

        public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }

        public ColorBackdropTransform()
        {
            Add(_image);
        }
    }
}
