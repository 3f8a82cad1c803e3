/*
 * Defines a markup-level rounded-corner graphic that drives a VRoidStudioCornerRadius body. Each
 * of the four corner radii is a float bindable property with a default of 0, and changes are
 * forwarded one way to the matching field on the body. The constructor assigns the shared default
 * UI material. AddToInMainThread copies all four current values after the base class attaches the
 * body, so radii set before the body existed are still applied.
 */
using UnityEngine;
using Xamarin.Forms;
using Mux.Markup;

namespace VRoidStudio.GUI.UserControls
{
	internal sealed class CornerRadius : Mux.Markup.Graphic<VRoidStudioCornerRadius>
	{
		public static readonly BindableProperty TopLeftProperty = CreateBindableBodyProperty<float> (
				nameof (TopLeft), typeof (CornerRadius),
				(body, value) => body.topLeft = value, 0f, BindingMode.OneWay, null
			);
		public static readonly BindableProperty TopRightProperty = CreateBindableBodyProperty<float> (
				nameof (TopRight), typeof (CornerRadius),
				(body, value) => body.topRight = value, 0f, BindingMode.OneWay, null
			);
		public static readonly BindableProperty BottomRightProperty = CreateBindableBodyProperty<float> (
				nameof (BottomRight), typeof (CornerRadius),
				(body, value) => body.bottomRight = value, 0f, BindingMode.OneWay, null
			);
		public static readonly BindableProperty BottomLeftProperty = CreateBindableBodyProperty<float> (
				nameof (BottomLeft), typeof (CornerRadius),
				(body, value) => body.bottomLeft = value, 0f, BindingMode.OneWay, null
			);

		public float TopLeft {
			get { return (float)GetValue (TopLeftProperty); }
			set { SetValue (TopLeftProperty, value); }
		}
			
		public float TopRight {
			get { return (float)GetValue (TopRightProperty); }
			set { SetValue (TopRightProperty, value); }
		}

		public float BottomRight {
			get { return (float)GetValue (BottomRightProperty); }
			set { SetValue (BottomRightProperty, value); }
		}

		public float BottomLeft {
			get { return (float)GetValue (BottomLeftProperty); }
			set { SetValue (BottomLeftProperty, value); }
		}
		/// <summary>
		/// Every instance starts with the shared default UI material from StaticResources.
		/// </summary>
		public CornerRadius () {
			this.Material = MilaBex.UI.StaticResources.VRoidUIDefaultMaterial;
		}

		/// <summary>
		/// Runs after the base method has created and attached the body, so the four radius fields
		/// can be pushed to it in one pass.
		/// </summary>
		protected override void AddToInMainThread (GameObject gameObject) {
			base.AddToInMainThread (gameObject);
			this.Body.topLeft = this.TopLeft;
			this.Body.topRight = this.TopRight;
			this.Body.bottomRight = this.BottomRight;
			this.Body.bottomLeft = this.BottomLeft;
		}
	}
}
