/*
 * Hosts a 3D view in the UI through two two-way bindable properties, one for a
 * multiple-render-texture camera and one for a 3D event system. A startup hook installs a factory
 * so that each generic-camera avatar view gets one of these panels, with both properties bound to
 * that view's camera and event system.
 */
using PlayFab;
using UnityEngine;
using Xamarin.Forms;
using Mux.Markup;
using UnityEngine.UI;
using MilaBex.UI.Component;
using MilaBex.Studio;

namespace VRoidStudio.GUI.UserControls {
	public sealed partial class ViewPanel : Mux.Markup.RectTransform {

		/// <summary>
		/// Defaults to null and stays null until a binding or the setter supplies a value.
		/// </summary>
		public static readonly BindableProperty EventSystem3DProperty =
			BindableProperty.Create(
				nameof(EventSystem3D),
				typeof(MilaBex.UI.Component.EventSystem3D),
				typeof(ViewPanel),
				null,
				BindingMode.TwoWay);

		public EventSystem3D EventSystem3D {
			get { return (EventSystem3D)GetValue (EventSystem3DProperty); }
			set { SetValue (EventSystem3DProperty, value); }
		}

		public static readonly BindableProperty SourceCameraProperty =
			BindableProperty.Create(
				nameof(SourceCamera),
				typeof(MilaBex.UI.GenericCamera.MultipleRenderTextureCamera),
				typeof(ViewPanel),
				null,
				BindingMode.TwoWay);

		public MilaBex.UI.GenericCamera.MultipleRenderTextureCamera SourceCamera {
			get { return (MilaBex.UI.GenericCamera.MultipleRenderTextureCamera)GetValue (SourceCameraProperty); }
			set { SetValue (SourceCameraProperty, value); }
		}

		public ViewPanel () {
			InitializeComponent ();
		}

		/// <summary>
		/// The GenericCamera views (the accessory design and bone screens') show a ViewPanel of their camera and event system.
		/// </summary>
		[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
		static void MakeGenericCameraViews () {
			// The attribute makes Unity run this method before the first scene loads. Each call of
			// the installed factory builds a new panel rather than reusing one.
			MilaBex.UI.GenericCamera.AvatarView.CreateView = view => {
				var panel = new ViewPanel ();
				// nameof yields only the names "Camera" and "EventSystem3D"; because the view is
				// given as the binding source, those paths are resolved against that view.
				panel.SetBinding (SourceCameraProperty, new Binding (nameof (view.Camera), source: view));
				panel.SetBinding (EventSystem3DProperty, new Binding (nameof (view.EventSystem3D), source: view));
				return panel;
			};
		}
	}
}
