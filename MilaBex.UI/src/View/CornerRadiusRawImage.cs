/*
 * Draws a texture with separately set radii for its four corners by driving a CornerRadiusRawImage
 * component, mirroring the CornerRadius element with one extra Texture property. The constructor
 * assigns the shared default UI material, and every property's lambda writes changes into Body.
 * AddToInMainThread copies the texture and all four radii into Body after the base call, so values
 * set before the element was added are not lost.
 */
using Mux.Markup;
using Xamarin.Forms;
using UnityEngine;

namespace MilaBex.UI.View
{
    public sealed class CornerRadiusRawImage : Graphic<MilaBex.UI.Component.CornerRadiusRawImage>
    {
        /// <summary>
        /// The texture is assigned before the radii. Any new property must be added to this list as
        /// well, or Body will hold its own value until that property changes.
        /// </summary>
        protected override void AddToInMainThread(UnityEngine.GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            Body.texture = Texture;
            Body.topLeft = TopLeft;
            Body.topRight = TopRight;

            Body.bottomRight = BottomRight;
            Body.bottomLeft = BottomLeft;
        }

        public CornerRadiusRawImage()
        {
            Material = StaticResources.VRoidUIDefaultMaterial;
        }
        /// <summary>
        /// No defaultValue is passed here, unlike the radii, which default to 0.
        /// </summary>
        public static readonly BindableProperty TextureProperty = CreateBindableBodyProperty<Texture>(nameof(Texture), typeof(MilaBex.UI.View.CornerRadiusRawImage), (body, value) => body.texture = value, defaultBindingMode: BindingMode.OneWay);
        public Texture Texture { get => (Texture)GetValue(TextureProperty); set => SetValue(TextureProperty, value); }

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
