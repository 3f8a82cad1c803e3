using System;
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.GenericCamera {
	/// <summary>
	/// Shows the avatar camera and takes the pointer over it (right-drag turns the camera, middle-drag or Shift/Space-drag
	/// pans, scroll zooms, the rest goes to EventSystem3D) through the view that the application makes for it (CreateView,
	/// set at its start): VRoid.UI can't name the studio's, which makes its render textures through the studio's provider
	/// and so follows its preview quality, as its hair screens' views do.
	/// </summary>
	public class AvatarView : RectTransform {
		public static readonly BindableProperty CameraProperty = BindableProperty.Create(
			nameof(Camera), typeof(MultipleRenderTextureCamera), typeof(AvatarView), null);

		public static readonly BindableProperty EventSystem3DProperty = BindableProperty.Create(
			nameof(EventSystem3D), typeof(Component.EventSystem3D), typeof(AvatarView), null, BindingMode.TwoWay);

		public static Func<AvatarView, Node> CreateView;

		public MultipleRenderTextureCamera Camera { get => (MultipleRenderTextureCamera)GetValue(CameraProperty); set => SetValue(CameraProperty, value); }

		public Component.EventSystem3D EventSystem3D { get => (Component.EventSystem3D)GetValue(EventSystem3DProperty); set => SetValue(EventSystem3DProperty, value); }

		public AvatarView() {
			Add(CreateView(this));
		}
	}
}
