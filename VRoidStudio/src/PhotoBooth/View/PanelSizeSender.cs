/*
 * Markup view that exposes PanelRectTransform as a bindable property and forwards its value to the
 * body's rectTransform on each change and once on awake.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using RectTransform = UnityEngine.RectTransform;

namespace VRoidStudio.PhotoBooth.View
{
	// 作成する際はView/以下に
	class PanelSizeSender: Behaviour<VRoidStudio.PhotoBooth.PanelSizeSender>
	{
		static public readonly BindableProperty PanelRectTransformProperty = CreateBindableBodyProperty(
			propertyName : nameof( PanelRectTransform ),
			declaringType : typeof( PanelSizeSender ),
			bodyChangedDelegate: ( VRoidStudio.PhotoBooth.PanelSizeSender body, RectTransform value ) => body.rectTransform = value
		);

		protected override void AwakeInMainThread()
		{
			base.AwakeInMainThread();
			// Copies the value on awake, since one bound before the body existed would not have
			// reached it.
			Body.rectTransform = this.PanelRectTransform;
		}

		public RectTransform PanelRectTransform
		{
			get => ( RectTransform )GetValue( PanelRectTransformProperty );
			set => SetValue( PanelRectTransformProperty, value );
		}
	}
}
