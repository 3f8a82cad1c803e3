/*
 * Wraps a border graphic component as a bindable view with four corner values, a width, a fill
 * switch and a fill colour. Each property is created with a setter lambda that writes the value to
 * the matching field of the component. When the view is attached to a game object, all seven
 * current values are copied onto the component. Every instance starts with a shared default UI
 * material.
 */
using Mux.Markup;
using UnityEngine;
using Color = UnityEngine.Color;
using Xamarin.Forms;

namespace MilaBex.UI.View {

    using _Component = MilaBex.UI.Component.Border;

    public sealed class Border : Graphic<_Component> {
        /// <summary>
        /// Copies each current property value onto the component after the base attach, so values
        /// set before the component existed still reach it. Any property added to this class needs
        /// a matching line here.
        /// </summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.topLeft = TopLeft;
            Body.topRight = TopRight;
            Body.bottomRight = BottomRight;
            Body.bottomLeft = BottomLeft;
            Body.width = Width;
            Body.fillEnabled = FillEnabled;
            Body.fillColor = FillColor;
        }

        /// <summary>
        /// Every border gets the same shared material from StaticResources at construction.
        /// </summary>
        public Border() {
            Material = StaticResources.VRoidUIDefaultMaterial;
        }

        public float TopLeft {
            get => (float) GetValue(TopLeftProperty);
            set => SetValue(TopLeftProperty, value);
        }
        /// <summary>
        /// The lambda writes changes to the component, and it must target the same field that
        /// AddToInMainThread copies for this property.
        /// </summary>
        public static readonly BindableProperty TopLeftProperty = CreateBindableBodyProperty(
            nameof(TopLeft),
            typeof(Border),
            (body, value) => body.topLeft = value,
            0f
        );

        public float TopRight {
            get => (float) GetValue(TopRightProperty);
            set => SetValue(TopRightProperty, value);
        }
        public static readonly BindableProperty TopRightProperty = CreateBindableBodyProperty(
            nameof(TopRight),
            typeof(Border),
            (body, value) => body.topRight = value,
            0f
        );

        public float BottomRight {
            get => (float) GetValue(BottomRightProperty);
            set => SetValue(BottomRightProperty, value);
        }
        public static readonly BindableProperty BottomRightProperty = CreateBindableBodyProperty(
            nameof(BottomRight),
            typeof(Border),
            (body, value) => body.bottomRight = value,
            0f
        );

        public float BottomLeft {
            get => (float) GetValue(BottomLeftProperty);
            set => SetValue(BottomLeftProperty, value);
        }
        public static readonly BindableProperty BottomLeftProperty = CreateBindableBodyProperty(
            nameof(BottomLeft),
            typeof(Border),
            (body, value) => body.bottomLeft = value,
            0f
        );

        /// <summary>
        /// Defaults to 0, like the four corner values.
        /// </summary>
        public float Width {
            get => (float) GetValue(WidthProperty);
            set => SetValue(WidthProperty, value);
        }
        public static readonly BindableProperty WidthProperty = CreateBindableBodyProperty(
            nameof(Width),
            typeof(Border),
            (body, value) => body.width = value,
            0f
        );

        public bool FillEnabled {
            get => (bool) GetValue(FillEnabledProperty);
            set => SetValue(FillEnabledProperty, value);
        }
        public static readonly BindableProperty FillEnabledProperty = CreateBindableBodyProperty(
            nameof(FillEnabled),
            typeof(Border),
            (body, value) => body.fillEnabled = value,
            false
        );

        public Color FillColor {
            get => (Color) GetValue(FillColorProperty);
            set => SetValue(FillColorProperty, value);
        }
        /// <summary>
        /// Defaults to default(Color), whose channels are all zero, which is fully transparent
        /// black.
        /// </summary>
        public static readonly BindableProperty FillColorProperty = CreateBindableBodyProperty(
            nameof(FillColor),
            typeof(Border),
            (body, value) => body.fillColor = value,
            default(Color)
        );
    }
}
