/*
 * Draws a graphic with separately set radii for its four corners by driving a CornerRadius
 * component. The constructor assigns the shared default UI material, and each radius is a bindable
 * property whose lambda writes into Body on change. AddToInMainThread copies all four current
 * radii into Body after the base call.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class CornerRadius : Graphic<MilaBex.UI.Component.CornerRadius>
    {
        /// <summary>
        /// Calls base first, then writes the radii, so values set on this element before it was
        /// added reach the component.
        /// </summary>
        protected override void AddToInMainThread(UnityEngine.GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.topLeft = TopLeft;
            Body.topRight = TopRight;

            Body.bottomRight = BottomRight;
            Body.bottomLeft = BottomLeft;
        }

        public CornerRadius()
        {
            Material = StaticResources.VRoidUIDefaultMaterial;
        }

        /// <summary>
        /// All four radii default to 0, so corners stay unrounded unless a value is set.
        /// </summary>
        public static readonly BindableProperty TopLeftProperty = CreateBindableBodyProperty<float>(nameof(TopLeft), typeof(MilaBex.UI.View.CornerRadius), (body, value) => body.topLeft = value, defaultValue: 0f, defaultBindingMode: BindingMode.OneWay);
        public float TopLeft { get => (float)GetValue(TopLeftProperty); set => SetValue(TopLeftProperty, value); }

        public static readonly BindableProperty TopRightProperty = CreateBindableBodyProperty<float>(nameof(TopRight), typeof(MilaBex.UI.View.CornerRadius), (body, value) => body.topRight = value, defaultValue: 0f, defaultBindingMode: BindingMode.OneWay);
        public float TopRight { get => (float)GetValue(TopRightProperty); set => SetValue(TopRightProperty, value); }

        public static readonly BindableProperty BottomRightProperty = CreateBindableBodyProperty<float>(nameof(BottomRight), typeof(MilaBex.UI.View.CornerRadius), (body, value) => body.bottomRight = value, defaultValue: 0f, defaultBindingMode: BindingMode.OneWay);
        public float BottomRight { get => (float)GetValue(BottomRightProperty); set => SetValue(BottomRightProperty, value); }

        public static readonly BindableProperty BottomLeftProperty = CreateBindableBodyProperty<float>(nameof(BottomLeft), typeof(MilaBex.UI.View.CornerRadius), (body, value) => body.bottomLeft = value, defaultValue: 0f, defaultBindingMode: BindingMode.OneWay);
        public float BottomLeft { get => (float)GetValue(BottomLeftProperty); set => SetValue(BottomLeftProperty, value); }
    }
}
