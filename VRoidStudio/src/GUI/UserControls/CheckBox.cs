/*
 * Declares a check box control whose layout comes from its paired markup. Graphic and
 * TargetGraphic pass images from the loaded control out to bound sources, so outer markup can
 * reach the check mark and background images.
 */
using UnityEngine.UI;
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.UserControls
{
	public sealed partial class CheckBox : Mux.Markup.RectTransform
	{
        /// <summary>
        /// Both image properties use one-way-to-source binding, so values set inside the control
        /// are written to whatever the user of the control binds them to.
        /// </summary>
        public static readonly BindableProperty GraphicProperty = BindableProperty.Create (
            nameof (Graphic), typeof (UnityEngine.UI.Image), typeof (CheckBox), null, BindingMode.OneWayToSource
        );

        public static readonly BindableProperty TargetGraphicProperty = BindableProperty.Create (
            nameof (TargetGraphic), typeof (UnityEngine.UI.Image), typeof (CheckBox), null, BindingMode.OneWayToSource
        );

		public UnityEngine.UI.Image Graphic {
			get { return (UnityEngine.UI.Image) GetValue (GraphicProperty); }
			set { SetValue (GraphicProperty, value); }
		}

		public UnityEngine.UI.Image TargetGraphic {
			get { return (UnityEngine.UI.Image) GetValue (TargetGraphicProperty); }
			set { SetValue (TargetGraphicProperty, value); }
		}

		public CheckBox ()
		{
			InitializeComponent ();
		}
		private void __InitComponentRuntime () {
			Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (CheckBox));
		}
	}
}
