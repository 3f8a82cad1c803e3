/*
 * A color picker control that keeps two bindable color properties in step: Color as a ScreenColor
 * and UnityColor as a UnityEngine.Color. A click opens a PopupColorSelectorScreen next to the
 * control, on the side with more room. The screen's UnityColor is two-way bound to this control's
 * UnityColor, so edits made in the screen come back here and reach Color through the change
 * callbacks. Opening pushes a layer on the Popup provider. A click outside pops that layer and
 * destroys the screen.
 */
using System.IO;
using Mux.Markup;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.View
{
	public sealed partial class PopupColorSelector : RectTransform
	{
		/// <summary>
		/// Null while no screen is open. SetupScreen does nothing while this is set, so at most one
		/// screen exists per control.
		/// </summary>
		private PopupColorSelectorScreen _screen;

		public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color),
			typeof(ScreenColor), typeof(PopupColorSelector), ScreenColor.FromRgb(0f, 0f, 0f),
			BindingMode.TwoWay, propertyChanged: OnColorChanged);
		public ScreenColor Color
		{
			get { return (ScreenColor)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

		public static readonly BindableProperty UnityColorProperty = BindableProperty.Create(nameof(UnityColor),
			typeof(UnityEngine.Color), typeof(PopupColorSelector), new UnityEngine.Color(0f, 0f, 0f, 1f),
			BindingMode.TwoWay, propertyChanged: OnUnityColorChanged);
		public UnityEngine.Color UnityColor
		{
			get { return (UnityEngine.Color)GetValue(UnityColorProperty); }
			set { SetValue(UnityColorProperty, value); }
		}

		public static readonly BindableProperty PopupProperty = BindableProperty.Create(nameof(Popup),
			typeof(IPopupProvider), typeof(PopupColorSelector));
		public IPopupProvider Popup
		{
			get { return (IPopupProvider)GetValue(PopupProperty); }
			set { SetValue(PopupProperty, value); }
		}

		public static readonly BindableProperty RadiusSizeProperty = BindableProperty.Create(nameof(RadiusSize),
			typeof(int), typeof(PopupColorSelector), 12);
		public int RadiusSize
		{
			get { return (int)GetValue(RadiusSizeProperty); }
			set { SetValue(RadiusSizeProperty, value); }
		}

		public static readonly BindableProperty ColorPaletteProperty = BindableProperty.Create(nameof(ColorPalette),
			typeof(ColorPaletteViewModel), typeof(PopupColorSelector));
		public ColorPaletteViewModel ColorPalette
		{
			get { return (ColorPaletteViewModel)GetValue(ColorPaletteProperty); }
			set { SetValue(ColorPaletteProperty, value); }
		}

		public PopupColorSelector()
		{
			InitializeComponent();
		}

		private void OnClick()
		{
			SetupScreen();
		}

		private void SetupScreen()
		{
			if (_screen == null)
			{
				var screenBinding = new Binding(nameof(UnityColor), BindingMode.TwoWay, source: this);
				UnityEngine.Vector3[] corners = new UnityEngine.Vector3[4];

				_screen = new PopupColorSelectorScreen();
				_screen.BindingContext = ColorPalette;

				Body.GetWorldCorners(corners);

				// GetWorldCorners fills corners[0] with the bottom-left corner and corners[2] with
				// the top-right. If the gap on the left is smaller than the gap on the right, the
				// screen opens to the right. For example, with a width of 1000, x0 = 100 and x2 =
				// 300, 100 < 700, so it opens to the right.
				if (corners[0].x < UnityEngine.Screen.width - corners[2].x)
				{
					_screen.X = new Sized { Anchor = 1.0f, Pivot = 0.0f, SizeDelta = 0.0f };
				}
				else
				{
					_screen.X = new Sized { Anchor = 0.0f, Pivot = 1.0f, SizeDelta = 0.0f };
				}

				// Same test on the vertical axis. If the gap below is smaller than the gap above,
				// the screen is placed against the bottom edge so it grows upward.
				if (corners[0].y < UnityEngine.Screen.height - corners[2].y)
				{
					_screen.Y = new Sized { Anchor = 0.0f, Pivot = 0.0f, SizeDelta = 0.0f };
				}
				else
				{
					_screen.Y = new Sized { Anchor = 1.0f, Pivot = 1.0f, SizeDelta = 0.0f };
				}

				_screen.SetBinding(PopupColorSelectorScreen.UnityColorProperty, screenBinding);
				// Popup must already be set here. PushLayer registers the outside-click handler
				// and returns the sorting order given to the screen.
				_screen.SortingOrder = Popup.PushLayer(OnClickScreenOutside);

				Add(_screen);

				// Gives the new screen's body the EventSystem selection.
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(_screen.Body.gameObject);
			}
		}

		private void OnClickScreenOutside()
		{
			if (_screen != null)
			{
				// Pops the layer pushed in SetupScreen before the screen is destroyed and cleared,
				// so the next click can open a new one.
				Popup.PopLayer();

				_screen.Destroy(0f);
				_screen = null;
			}
		}

		static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			PopupColorSelector popup = (PopupColorSelector)bindable;
			// The equality check stops the loop. Setting UnityColor fires OnUnityColorChanged,
			// which finds the colors already equal and returns.
			if (ScreenColor.IsSameColor(ScreenColor.FromUnityColor(popup.UnityColor), popup.Color)) return;
			popup.UnityColor = popup.Color.Color;
		}

		static void OnUnityColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			PopupColorSelector popup = (PopupColorSelector)bindable;
			// Converts the new UnityColor to a ScreenColor and only assigns Color when it differs,
			// which ends the round trip started by OnColorChanged.
			var screenColor = ScreenColor.FromUnityColor(popup.UnityColor);
			if (ScreenColor.IsSameColor(screenColor, popup.Color)) return;
			popup.Color = screenColor;
		}
	}
}
