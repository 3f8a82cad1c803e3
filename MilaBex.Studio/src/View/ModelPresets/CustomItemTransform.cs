/*
 * A view element that exposes a texture and two sizes as bindable properties and forwards user
 * input to the CustomItemOptionViewModel held in its BindingContext. A click marks that view model
 * as selected, a right-button press opens its context menu at the pointer position, and pointer
 * enter and exit show or hide a tooltip that follows the mouse. BindingContext must be a
 * CustomItemOptionViewModel, or the casts throw.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Mux.Markup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI.Component;
using MilaBex.UI.TextureSource;
using MilaBex.UI.View;


namespace MilaBex.Studio.View.ModelPresets
{
	public partial class CustomItemTransform : Mux.Markup.RectTransform
	{
		public static readonly BindableProperty ImageProperty =
			BindableProperty.Create(
				nameof(Image),
				typeof(Texture),
				typeof(CustomItemTransform)
			);


		/// <summary>
		/// The size properties fall back to 103 and 107 when no binding or value sets them.
		/// </summary>
		public static readonly BindableProperty ImageSizeProperty =
			BindableProperty.Create(
				nameof(ImageSize),
				typeof(float),
				typeof(CustomItemTransform),
				defaultValue: 103f
			);


		public static readonly BindableProperty CornerRadiusSizeProperty =
			BindableProperty.Create(
				nameof(CornerRadiusSize),
				typeof(float),
				typeof(CustomItemTransform),
				defaultValue: 107f
			);


		public Texture Image
		{
			get { return (Texture)GetValue(ImageProperty); }
			set { SetValue(ImageProperty, value); }
		}


		public float ImageSize
		{
			get { return (float)GetValue(ImageSizeProperty); }
			set { SetValue(ImageSizeProperty, value); }
		}


		public float CornerRadiusSize
		{
			get { return (float)GetValue(CornerRadiusSizeProperty); }
			set { SetValue(CornerRadiusSizeProperty, value); }
		}


		private void OnClickDelegate()
		{
			((CustomItemOptionViewModel)BindingContext).IsSelected = true;
		}


		public void OnClickContextMenuOpen(BaseEventData data)
		{
			var pointer = (PointerEventData)data;
			// Left and middle presses return here, so only the right button opens the menu; the
			// cast assumes the event data is pointer data.
			if (pointer.button != PointerEventData.InputButton.Right) { return; }
			((CustomItemOptionViewModel)BindingContext).OpenContextMenu(pointer.position);
		}


		public CustomItemTransform() : base()
		{
			InitializeComponent();
		}


		private void OnPointerEnter(BaseEventData data)
		{
			// The tooltip is skipped when the text is not cut by its visible count; a null text
			// element still lets it show.
			if (_textWithEllipsis != null && !_textWithEllipsis.IsLimitByVisibleCount) { return; }

			// ToolTip 表示ルーチン
			if (_toolTip == null) { return; }
			_toolTip.ActiveSelf = true;
			// Overriding sorting lets the tooltip's canvas use its own sort order instead of the
			// parent's.
			_toolTip.Body.GetComponentInChildren<UnityEngine.Canvas>().overrideSorting = true;
			if (_mousePositionObserver != null) { _mousePositionObserver.Body.StartFollow(data); }
		}


		private void OnPointerExit(BaseEventData data)
		{
			// ToolTip 表示ルーチン
			if (_toolTip == null) { return; }
			_toolTip.ActiveSelf = false;
			// This stops the following started on enter.
			if (_mousePositionObserver != null) { _mousePositionObserver.Body.StopFollow(); }
		}
	}
}
