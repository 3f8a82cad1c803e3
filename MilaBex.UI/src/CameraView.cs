/*
 * Wires a camera view controller to this view's Camera, EventSystem3D and TargetTextureProvider
 * through bindings whose source is the view itself. It then shows the controller's Texture in a
 * raw image. Setting those three properties on the view is what feeds the controller, and the
 * image follows whatever texture the controller exposes.
 */
using Mux.Markup;
using MilaBex.UI.View;
using Xamarin.Forms;
using MultipleRenderTextureCamera = MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;

namespace MilaBex.UI
{
    /// <summary>
    /// Shows what a camera of the given MultipleRenderTextureCamera renders, into a texture sized
    /// to this rect.
    /// </summary>
    public sealed class CameraView : RectTransform
    {
        public static readonly BindableProperty CameraProperty = BindableProperty.Create(
            nameof(Camera), typeof(MultipleRenderTextureCamera), typeof(CameraView), null);

        public static readonly BindableProperty EventSystem3DProperty = BindableProperty.Create(
            nameof(EventSystem3D), typeof(Component.EventSystem3D), typeof(CameraView), null, BindingMode.TwoWay);

        public static readonly BindableProperty TargetTextureProviderProperty = BindableProperty.Create(
            nameof(TargetTextureProvider), typeof(CameraTargetTextureProvider), typeof(CameraView), null);

        public MultipleRenderTextureCamera Camera { get => (MultipleRenderTextureCamera)GetValue(CameraProperty); set => SetValue(CameraProperty, value); }

        public Component.EventSystem3D EventSystem3D { get => (Component.EventSystem3D)GetValue(EventSystem3DProperty); set => SetValue(EventSystem3DProperty, value); }

        public CameraTargetTextureProvider TargetTextureProvider { get => (CameraTargetTextureProvider)GetValue(TargetTextureProviderProperty); set => SetValue(TargetTextureProviderProperty, value); }

        public CameraView()
        {
            var controller = new CameraViewController<Component.CameraViewController>();
            // Each binding names a property of this view with the view as source, so the
            // controller tracks later changes to it and not only its current value.
            controller.SetBinding(CameraViewController<Component.CameraViewController>.SourceCameraProperty, new Binding(nameof(Camera), source: this));
            controller.SetBinding(CameraViewController<Component.CameraViewController>.EventSystem3DProperty, new Binding(nameof(EventSystem3D), source: this));
            controller.SetBinding(CameraViewController<Component.CameraViewController>.CameraTargetTextureProviderProperty, new Binding(nameof(TargetTextureProvider), source: this));
            var image = new Mux.Markup.RawImage();
            // The texture is bound rather than copied once, so the image picks up each new texture
            // the controller announces.
            image.SetBinding(Mux.Markup.RawImage.TextureProperty, new Binding(nameof(controller.Texture), source: controller));
            Add(image);
            Add(controller);
        }
    }
}
