using Mux.Markup;
using MilaBex.UI.View;
using Xamarin.Forms;
using MultipleRenderTextureCamera = MilaBex.UI.GenericCamera.MultipleRenderTextureCamera;

namespace MilaBex.UI
{
    /// <summary>
    /// Shows what a camera of the given MultipleRenderTextureCamera renders, into a texture sized
    /// to this rect, through a view controller of type T (which takes the pointer if T does).
    /// </summary>
    public class CameraView<T> : RectTransform where T : Component.CameraViewController
    {
        public static readonly BindableProperty CameraProperty = BindableProperty.Create(
            nameof(Camera), typeof(MultipleRenderTextureCamera), typeof(CameraView<T>), null);

        public static readonly BindableProperty EventSystem3DProperty = BindableProperty.Create(
            nameof(EventSystem3D), typeof(Component.EventSystem3D), typeof(CameraView<T>), null, BindingMode.TwoWay);

        public static readonly BindableProperty TargetTextureProviderProperty = BindableProperty.Create(
            nameof(TargetTextureProvider), typeof(CameraTargetTextureProvider), typeof(CameraView<T>), null);

        public MultipleRenderTextureCamera Camera { get => (MultipleRenderTextureCamera)GetValue(CameraProperty); set => SetValue(CameraProperty, value); }

        public Component.EventSystem3D EventSystem3D { get => (Component.EventSystem3D)GetValue(EventSystem3DProperty); set => SetValue(EventSystem3DProperty, value); }

        public CameraTargetTextureProvider TargetTextureProvider { get => (CameraTargetTextureProvider)GetValue(TargetTextureProviderProperty); set => SetValue(TargetTextureProviderProperty, value); }

        public CameraView()
        {
            var controller = new CameraViewController<T>();
            controller.SetBinding(CameraViewController<T>.SourceCameraProperty, new Binding(nameof(Camera), source: this));
            controller.SetBinding(CameraViewController<T>.EventSystem3DProperty, new Binding(nameof(EventSystem3D), source: this));
            controller.SetBinding(CameraViewController<T>.CameraTargetTextureProviderProperty, new Binding(nameof(TargetTextureProvider), source: this));
            var image = new Mux.Markup.RawImage();
            image.SetBinding(Mux.Markup.RawImage.TextureProperty, new Binding(nameof(controller.Texture), source: controller));
            Add(image);
            Add(controller);
        }
    }

    /// <summary>
    /// Shows what a camera of the given MultipleRenderTextureCamera renders, into a texture sized
    /// to this rect.
    /// </summary>
    public sealed class CameraView : CameraView<Component.CameraViewController>
    {
    }
}
