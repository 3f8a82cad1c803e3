/*
 * Keeps three bindable forms of one color in step: a Unity Color, a ScreenColor and a six-digit
 * hex string. Changing any one runs a property-changed callback that rewrites the others, and
 * equality checks plus a shared reentrancy flag stop those writes from echoing back. The
 * eyedropper button samples a color through the scene's EyeDropperControl while a blocker covers
 * the screen. Clicking the preview opens a palette screen on a popup layer, bound two-way to
 * Color, until a click outside closes it.
 */
using System;
using System.Text.RegularExpressions;
using Mux.Markup;
using UnityEngine;
using MilaBex.UI;
using Rect = UnityEngine.Rect;
using Color = UnityEngine.Color;
using RectTransform = Mux.Markup.RectTransform;
using UnityEngine.EventSystems;
using MilaBex.UI.Component;
using MilaBex.UI.Util;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
	public sealed partial class PopupColorSelectorWithColorCode : RectTransform
	{
		/// <summary>
		/// Accepts exactly six hex digits with an optional leading '#', such as "#3366cc" or
		/// "3366CC"; three-digit and alpha forms fail.
		/// </summary>
		private static readonly Regex s_hexColorRegex = new Regex("^#?[a-fA-F0-9]{6}$");
		

		public static readonly BindableProperty ColorProperty =
			BindableProperty.Create(
				nameof(Color), typeof(Color), typeof(PopupColorSelectorWithColorCode), Color.magenta, BindingMode.TwoWay, null,
				OnColorChanged);

		public static readonly BindableProperty ScreenColorProperty =
				BindableProperty.Create(
						nameof(ScreenColor), typeof(ScreenColor), typeof(PopupColorSelectorWithColorCode), ScreenColor.FromHsv(0, 0.5f, 0.5f),
						BindingMode.TwoWay, null, OnScreenColorChanged);


		public static readonly BindableProperty PreviewColorHexProperty =
				BindableProperty.Create(
						nameof(PreviewColorHex), typeof(string), typeof(PopupColorSelectorWithColorCode), "000000",
						BindingMode.TwoWay, null, OnPreviewColorHexChanged);

		public static readonly BindableProperty IsActiveBlockerProperty =
				BindableProperty.Create(nameof(IsActiveBlocker), typeof(bool), typeof(PopupColorSelectorWithColorCode), false,
						BindingMode.TwoWay);

		/// <summary>
		/// The default value creator gives each instance its own Sized object, so OnClickEyedropper
		/// can change SizeDelta through a cast without touching other instances; a layout that is
		/// not Sized would make that cast throw.
		/// </summary>
		public static readonly BindableProperty BlockerLayoutXProperty =
				BindableProperty.Create(
						nameof(BlockerLayoutX), typeof(RectTransformLayout), typeof(PopupColorSelectorWithColorCode), null, defaultValueCreator:
						bindable => new Sized(), defaultBindingMode: BindingMode.OneWay);

		public static readonly BindableProperty BlockerLayoutYProperty =
				BindableProperty.Create(
						nameof(BlockerLayoutY), typeof(RectTransformLayout), typeof(PopupColorSelectorWithColorCode), null, defaultValueCreator:
						bindable => new Sized(), defaultBindingMode: BindingMode.OneWay);
		
		public static readonly BindableProperty PopupProperty = BindableProperty.Create(
				nameof(Popup), typeof(IPopupProvider),
				typeof(PopupColorSelectorWithColorCode), null, BindingMode.OneWay);
		
		public IPopupProvider Popup
		{
			get => (IPopupProvider)GetValue(PopupProperty);
			set => SetValue(PopupProperty, value);
		}			

		public static readonly BindableProperty ColorPaletteProperty = BindableProperty.Create(
				nameof(ColorPalette), typeof(ColorPaletteViewModel), typeof(PopupColorSelectorWithColorCode), null,
				BindingMode.OneWay);



		PopupColorSelectorScreen _screen;
		
		public PopupColorSelectorWithColorCode()
		{
			InitializeComponent();
		}

		public Color Color
		{
			get => (Color)GetValue(ColorProperty);
			set => SetValue(ColorProperty, value);
		}

		public ScreenColor ScreenColor
		{
			get => (ScreenColor)GetValue(ScreenColorProperty);
			set => SetValue(ScreenColorProperty, value);
		}

		public string PreviewColorHex
		{
			get => (string)GetValue(PreviewColorHexProperty);
			set => SetValue(PreviewColorHexProperty, value);
		}

		public bool IsActiveBlocker
		{
			get => (bool)GetValue(IsActiveBlockerProperty);
			set => SetValue(IsActiveBlockerProperty, value);
		}

		public RectTransformLayout BlockerLayoutX
		{
			get => (RectTransformLayout)GetValue(BlockerLayoutXProperty);
			set => SetValue(BlockerLayoutXProperty, value);
		}

		public RectTransformLayout BlockerLayoutY
		{
			get => (RectTransformLayout)GetValue(BlockerLayoutYProperty);
			set => SetValue(BlockerLayoutYProperty, value);
		}

		public ColorPaletteViewModel ColorPalette
		{
			get => (ColorPaletteViewModel)GetValue(ColorPaletteProperty);
			set => SetValue(ColorPaletteProperty, value);
		}


		/// <summary>
		/// Listeners, blocker and disabled button are all undone by OnEyedropperCancelled.
		/// BindingContext must be a ViewModelBase to supply the texture, and the blocker is sized
		/// to twice the screen on each axis.
		/// </summary>
		void OnClickEyedropper()
		{
			if (_eyedropperButtonRectTransform == null || _eyedropperButtonRectTransform.Body == null)
			{
				return;
			}

			EyeDropperControl control = EyeDropperControl.GetEyeDropperControl();
			if (control == null)
			{
				Debug.LogError("There is no EyedropperControl object in scene. Aborting");
				return;
			}

			control.OnTriggered.AddListener(OnEyedropperTriggered);
			control.OnCancelled.AddListener(OnEyedropperCancelled);

			this.IsActiveBlocker = true;

			control.Play(((ViewModelBase)BindingContext).Resources.EyedropperTexture, _eyedropperButtonRectTransform.Body);

			_eyedropperButtonRectTransform.Body.GetComponent<UnityEngine.UI.Button>().interactable = false;
			
			((Sized)BlockerLayoutX).SizeDelta = Screen.width * 2;
			((Sized)BlockerLayoutY).SizeDelta = Screen.height * 2;
		}

		/// <summary>
		/// The Color setter alone already updates ScreenColor and the hex text through
		/// OnColorChanged, so the ScreenColor assignment repeats a color already set.
		/// </summary>
		private void OnEyedropperTriggered(Color color)
		{
			Color = color;
			ScreenColor = ScreenColor.FromUnityColor(color);
		}

		/// <summary>
		/// Stops the control and undoes what OnClickEyedropper set up, except the blocker size.
		/// </summary>
		private void OnEyedropperCancelled()
		{
			if (_eyedropperButtonRectTransform == null || _eyedropperButtonRectTransform.Body == null)
			{
				return;
			}

			EyeDropperControl control = EyeDropperControl.GetEyeDropperControl();
			control.OnTriggered.RemoveListener(OnEyedropperTriggered);
			control.OnCancelled.RemoveListener(OnEyedropperCancelled);

			this.IsActiveBlocker = false;

			control.Stop();

			_eyedropperButtonRectTransform.Body.GetComponent<UnityEngine.UI.Button>().interactable = true;
		}

		/// <summary>
		/// If ScreenColor already describes this color, the change came from ScreenColor or the hex
		/// text and is dropped. Otherwise ScreenColor is set first, and its callback sees the
		/// colors match and returns; the hex text is refreshed last.
		/// </summary>
		private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			PopupColorSelectorWithColorCode owner = (PopupColorSelectorWithColorCode)bindable;
			ScreenColor screenColor = ScreenColor.FromUnityColor(owner.Color);
			// 内部的に生成した色以外のとき
			if (ScreenColor.IsSameColor(screenColor, owner.ScreenColor))
			{
				return;
			}
			owner.ScreenColor = screenColor;
			owner.OnColorChanged(screenColor.Color);
		}

		/// <summary>
		/// Mirror of the Color callback: Color is written from ScreenColor, its callback then finds
		/// them equal and stops, and the hex text is refreshed.
		/// </summary>
		private static void OnScreenColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			PopupColorSelectorWithColorCode owner = (PopupColorSelectorWithColorCode)bindable;
			// 内部的に生成した色のときは実行しない
			if (ScreenColor.IsSameColor(ScreenColor.FromUnityColor(owner.Color), owner.ScreenColor))
			{
				return;
			}
			owner.Color = owner.ScreenColor.Color;
			owner.OnScreenColorChanged(owner.ScreenColor);
		}

		/// <summary>
		/// Shared by the three instance handlers below; while one runs, the others return at once.
		/// A typed hex sets Color, whose callback reaches OnColorChanged(Color) and returns, so the
		/// typed text is not rewritten in uppercase. The finally blocks clear the flag even on an
		/// exception.
		/// </summary>
		bool _isColorUpdateCallbackRunning;

		private void OnColorChanged(Color newColor)
		{
			// 別の変更中は実行しない（無限に変更しあわないように、かつ、中途半端な状態を上書きNotifyさせないように）
			if (_isColorUpdateCallbackRunning)
			{
				return;
			}

			try
			{
				_isColorUpdateCallbackRunning = true;

				// Color -> RGBコードの表示更新
				PreviewColorHex = ColorToColorHex(newColor);
			}
			finally
			{
				_isColorUpdateCallbackRunning = false;
			}
		}

		private void OnScreenColorChanged(ScreenColor newColor)
		{
			// 別の変更中は実行しない（無限に変更しあわないように、かつ、中途半端な状態を上書きNotifyさせないように）
			if (_isColorUpdateCallbackRunning)
			{
				return;
			}

			try
			{
				_isColorUpdateCallbackRunning = true;

				// ScreenColor -> RGBコードの表示更新
				PreviewColorHex = ColorToColorHex(newColor.Color);
			}
			finally
			{
				_isColorUpdateCallbackRunning = false;
			}
		}

		/// <summary>
		/// Drops a change only when old and new are both non-null and equal; a null new value is
		/// passed on and then rejected by TryParseColorHex.
		/// </summary>
		private static void OnPreviewColorHexChanged(BindableObject bindable, object oldValue, object newValue)
		{
			string oldValueString = oldValue as string;
			if (oldValueString != null)
			{
				string newValueString = newValue as string;
				if (newValueString != null)
				{
					if (oldValueString == newValueString)
					{
						// 同値の場合は何もしない
						return;
					}
				}
			}

			((PopupColorSelectorWithColorCode)bindable).OnPreviewColorHexChanged((string)newValue);
		}

		private void OnPreviewColorHexChanged(string newColorHex)
		{
			// 別の変更中は実行しない（無限に変更しあわないように、かつ、中途半端な状態を上書きNotifyさせないように）
			if (_isColorUpdateCallbackRunning)
			{
				return;
			}

			try
			{
				_isColorUpdateCallbackRunning = true;

				// 内部で保持しているColorと同じだったら何もしない
				Color currentColor = Color;
				// Invalid text leaves every property unchanged. A tolerance of 0.5/256, about half
				// of one 8-bit step, is passed so that text naming the current color after
				// rounding does not overwrite it.
				if (TryParseColorHex(newColorHex, out Color newColor) &&
						!ColorUtil.Approximately(currentColor, newColor, 0.5f / 256f))
				{
					// RGBコードの入力 -> ScreenColor更新

					Color = newColor;
					ScreenColor = ScreenColor.FromUnityColor(newColor);
				}
			}
			finally
			{
				_isColorUpdateCallbackRunning = false;
			}
		}

		/// <summary>
		/// Clamps each channel to 0..1, scales by 255 and rounds; (1, 0.2, 0) gives 255, 51, 0 and
		/// so "FF3300". Alpha is dropped, letters are uppercase and there is no '#'.
		/// </summary>
		private static string ColorToColorHex(Color color)
		{
			float r = Mathf.Round(Mathf.Clamp01(color.r) * 255f);
			float g = Mathf.Round(Mathf.Clamp01(color.g) * 255f);
			float b = Mathf.Round(Mathf.Clamp01(color.b) * 255f);
			return $"{(byte)r:X2}{(byte)g:X2}{(byte)b:X2}";
		}

		/// <summary>
		/// For "#3366CC" the '#' is trimmed and the pairs 33, 66, CC parse to 51, 102, 204, giving
		/// (0.2, 0.4, 0.8) with alpha 1. On failure the out value is magenta.
		/// </summary>
		private static bool TryParseColorHex(string colorHex, out Color color)
		{
			// A null string is rejected first, since IsMatch would throw on it.
			if (colorHex == null || !s_hexColorRegex.IsMatch(colorHex))
			{
				color = Color.magenta;
				return false;
			}

			colorHex = colorHex.TrimStart('#');

			float r = Mathf.Clamp01(int.Parse(
					colorHex.Substring(0, 2),
					System.Globalization.NumberStyles.HexNumber) / 255f);
			float g = Mathf.Clamp01(int.Parse(
					colorHex.Substring(2, 2),
					System.Globalization.NumberStyles.HexNumber) / 255f);
			float b = Mathf.Clamp01(int.Parse(
					colorHex.Substring(4, 2),
					System.Globalization.NumberStyles.HexNumber) / 255f);

			color = new Color(r, g, b);
			return true;
		}

		private void OnClickColorPreview()
		{
			SetupScreen();
		}

		/// <summary>
		/// Builds a screen only when none is open, so repeated clicks do nothing until
		/// OnClickScreenOutside clears _screen.
		/// </summary>
		private void SetupScreen()
		{
			if (_screen == null)
			{
				Binding selectedColorBinding = new Binding(nameof(Color), BindingMode.TwoWay, source: this);
				Vector3[] worldCorners = new Vector3[4];

				_screen = new PopupColorSelectorScreen();
				_screen.BindingContext = ColorPalette;
				// Index 0 is the bottom-left corner and 2 the top-right. The popup opens toward
				// the wider side: a control spanning x 100..300 on a 1920-wide screen has 100 free
				// on the left and 1620 on the right, so it gets anchor 1, pivot 0 and extends
				// rightward; Y picks up or down the same way.
				Body.GetWorldCorners(worldCorners);

				// 表示場所を調整
				_screen.X = (worldCorners[0].x < Screen.width - worldCorners[2].x)
						? new Sized() { Anchor = 1, Pivot = 0, SizeDelta = 0, }
						: new Sized() { Anchor = 0, Pivot = 1, SizeDelta = 0, };
				_screen.Y = (worldCorners[0].y < Screen.height - worldCorners[2].y)
						? new Sized() { Anchor = 0, Pivot = 0, SizeDelta = 0, }
						: new Sized() { Anchor = 1, Pivot = 1, SizeDelta = 0, };

				_screen.SetBinding(PopupColorSelectorScreen.UnityColorProperty, selectedColorBinding);

				// PushLayer returns the sorting order and takes OnClickScreenOutside as its
				// callback; the PopLayer there pairs with this push.
				_screen.SortingOrder = Popup.PushLayer(OnClickScreenOutside);
				_screenContainerTransform?.Add(_screen);

				EventSystem.current.SetSelectedGameObject(_screen.Body.gameObject);
			}
		}

		/// <summary>
		/// Clearing _screen lets the next preview click build a new screen; a call while nothing is
		/// open does nothing.
		/// </summary>
		private void OnClickScreenOutside()
		{
			if (_screen != null)
			{
				Popup.PopLayer();
				_screen.Destroy();
				_screen = null;
			}
		}

	}
}
