/*
 * Holds the bindable state of a snackbar view: its text, text and background colours, and vertical
 * and horizontal padding. Each value is a BindableProperty registered against SnackbarTransform
 * with one-way default binding, so values flow from a bound source into the view but are never
 * written back. The properties only wrap GetValue and SetValue, so setting one in code and setting
 * it through a binding reach the same stored value.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI.View
{
    public partial class SnackbarTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// Defaults to an empty string, so reading Text before any binding gives no text.
        /// </summary>
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(SnackbarTransform),
            string.Empty,
            BindingMode.OneWay
        );

        /// <summary>
        /// Text and background colours both default to white. Text only shows against the bar once
        /// one of them is set.
        /// </summary>
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor),
            typeof(Color),
            typeof(SnackbarTransform),
            Colors.White,
            BindingMode.OneWay
        );

        /// <summary>
        /// Registered with a named defaultBindingMode argument, which gives the same one-way mode
        /// as the positional argument used for Text.
        /// </summary>
        public static readonly BindableProperty BgColorProperty = BindableProperty.Create(
            nameof(BgColor),
            typeof(Color),
            typeof(SnackbarTransform),
            Colors.White,
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// The defaults give 8 of vertical padding and 16 of horizontal padding, so the horizontal
        /// padding is twice the vertical.
        /// </summary>
        public static readonly BindableProperty PaddingVerticalProperty = BindableProperty.Create(
            nameof(PaddingVertical),
            typeof(float),
            typeof(SnackbarTransform),
            8f,
            defaultBindingMode: BindingMode.OneWay
        );

        public static readonly BindableProperty PaddingHorizontalProperty =
            BindableProperty.Create(
                nameof(PaddingHorizontal),
                typeof(float),
                typeof(SnackbarTransform),
                16f,
                defaultBindingMode: BindingMode.OneWay
            );

        /// <summary>
        /// InitializeComponent runs in the constructor, so the view is built before any caller can
        /// set these properties.
        /// </summary>
        public SnackbarTransform() => InitializeComponent();

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public Color TextColor
        {
            get => (Color)GetValue(TextColorProperty);
            set => SetValue(TextColorProperty, value);
        }

        /// <summary>
        /// Casts the stored object back to a Unity Color.
        /// </summary>
        public Color BgColor
        {
            get => (Color)GetValue(BgColorProperty);
            set => SetValue(BgColorProperty, value);
        }

        public float PaddingVertical
        {
            get => (float)GetValue(PaddingVerticalProperty);
            set => SetValue(PaddingVerticalProperty, value);
        }

        public float PaddingHorizontal
        {
            get => (float)GetValue(PaddingHorizontalProperty);
            set => SetValue(PaddingHorizontalProperty, value);
        }
    }
}
