/*
 * Keeps two bindable properties in step: Color and its six-digit hex text PreviewColorHex. Each
 * change handler converts the new value into the other property. A shared flag stops that second
 * write from echoing back. Changes smaller than half of one 8-bit step are ignored, so a round
 * trip through hex does not loop. The eyedropper path subscribes to the scene's EyeDropperControl,
 * raises IsActiveBlocker and enlarges the blocker layouts. A pick then writes Color, and
 * cancelling removes the listeners and restores the blocker and button.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using MilaBex.UI.Component;
using MilaBex.UI.Util;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Button = UnityEngine.UI.Button;
using Color = UnityEngine.Color;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.UI.View
{
	public partial class ColorPickerTransform : RectTransform
	{
		/// <summary>
		/// Matches exactly six hex digits with an optional leading '#', e.g. "#FF3300" or "ff3300";
		/// three-digit or alpha forms fail.
		/// </summary>
		private static readonly Regex s_hexColorRegex = new Regex(@"^#?[a-fA-F0-9]{6}$");

		public static readonly BindableProperty ColorProperty = BindableProperty.Create(
			nameof(Color),
			typeof(Color),
			typeof(ColorPickerTransform),
			Color.magenta,
			BindingMode.TwoWay,
			propertyChanged: OnColorChanged);

		/// <summary>
		/// When written from Color it holds uppercase hex without '#', but typed input may carry
		/// '#' or lowercase.
		/// </summary>
		public static readonly BindableProperty PreviewColorHexProperty = BindableProperty.Create(
			nameof(PreviewColorHex),
			typeof(string),
			typeof(ColorPickerTransform),
			"000000",
			BindingMode.TwoWay,
			propertyChanged: OnPreviewColorHexChanged);

		public static readonly BindableProperty IsActiveBlockerProperty = BindableProperty.Create(
			nameof(IsActiveBlocker),
			typeof(bool),
			typeof(ColorPickerTransform),
			false,
			BindingMode.TwoWay);

		/// <summary>
		/// Each instance gets its own Sized through defaultValueCreator; OnClickEyedropper casts to
		/// Sized, so assigning another layout type makes that cast throw.
		/// </summary>
		public static readonly BindableProperty BlockerLayoutXProperty = BindableProperty.Create(
			nameof(BlockerLayoutX),
			typeof(RectTransformLayout),
			typeof(ColorPickerTransform),
			null,
			BindingMode.OneWay,
			defaultValueCreator: bindable => new Sized());

		public static readonly BindableProperty BlockerLayoutYProperty = BindableProperty.Create(
			nameof(BlockerLayoutY),
			typeof(RectTransformLayout),
			typeof(ColorPickerTransform),
			null,
			BindingMode.OneWay,
			defaultValueCreator: bindable => new Sized());

		/// <summary>
		/// Set while one handler writes the other property, so the callback raised by that write
		/// returns at once instead of writing back.
		/// </summary>
		private bool _isColorUpdateCallbackRunning;

		public Color Color
		{
			get { return (Color)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

		public string PreviewColorHex
		{
			get { return (string)GetValue(PreviewColorHexProperty); }
			set { SetValue(PreviewColorHexProperty, value); }
		}

		public bool IsActiveBlocker
		{
			get { return (bool)GetValue(IsActiveBlockerProperty); }
			set { SetValue(IsActiveBlockerProperty, value); }
		}

		public RectTransformLayout BlockerLayoutX
		{
			get { return (RectTransformLayout)GetValue(BlockerLayoutXProperty); }
			set { SetValue(BlockerLayoutXProperty, value); }
		}

		public RectTransformLayout BlockerLayoutY
		{
			get { return (RectTransformLayout)GetValue(BlockerLayoutYProperty); }
			set { SetValue(BlockerLayoutYProperty, value); }
		}

		public ColorPickerTransform()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Does nothing until the button body exists, and logs and aborts when the scene has no
		/// EyeDropperControl.
		/// </summary>
		private void OnClickEyedropper()
		{
			if (_eyedropperButtonRectTransform == null ||
			    _eyedropperButtonRectTransform.Body == null)
			{
				return;
			}

			var eyeDropperControl = EyeDropperControl.GetEyeDropperControl();
			if (eyeDropperControl == null)
			{
				Debug.LogError("There is no EyedropperControl object in scene. Aborting");
				return;
			}

			// Listeners are added on each click and removed in OnEyedropperCancelled.
			eyeDropperControl.OnTriggered.AddListener(OnEyedropperTriggered);
			eyeDropperControl.OnCancelled.AddListener(OnEyedropperCancelled);
			IsActiveBlocker = true;
			// BindingContext must be a ViewModelBase here, or the cast throws.
			eyeDropperControl.Play(((ViewModelBase)BindingContext).Resources.EyedropperTexture, _eyedropperButtonRectTransform.Body);
			_eyedropperButtonRectTransform.Body.GetComponent<Button>().interactable = false;

			((Sized)BlockerLayoutX).SizeDelta = Screen.width * 2;
			((Sized)BlockerLayoutY).SizeDelta = Screen.height * 2;
		}

		/// <summary>
		/// Goes through the Color setter, so PreviewColorHex follows the picked color.
		/// </summary>
		private void OnEyedropperTriggered(Color color)
		{
			Color = color;
		}

		private void OnEyedropperCancelled()
		{
			if (_eyedropperButtonRectTransform == null ||
			    _eyedropperButtonRectTransform.Body == null)
			{
				return;
			}
			
			var eyeDropperControl = EyeDropperControl.GetEyeDropperControl();
			eyeDropperControl.OnTriggered.RemoveListener(OnEyedropperTriggered);
			eyeDropperControl.OnCancelled.RemoveListener(OnEyedropperCancelled);
			IsActiveBlocker = false;
			eyeDropperControl.Stop();
			_eyedropperButtonRectTransform.Body.GetComponent<Button>().interactable = true;
		}

		/// <summary>
		/// The tolerance is 0.5/256, about 0.00195, half an 8-bit step; a change from 1.0 to 0.999
		/// is dropped, since both print as FF.
		/// </summary>
		private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (oldValue is Color oldColor &&
			    newValue is Color newColor &&
			    ColorUtil.Approximately(oldColor, newColor, 0.5f / 256f))
			{
				return;
			}

			((ColorPickerTransform)bindable).OnColorChanged((Color)newValue);
		}

		private void OnColorChanged(Color newColor)
		{
			// True when the change came from OnPreviewColorHexChanged; writing hex back here would
			// replace typed text such as "#ff3300" with "FF3300".
			if (_isColorUpdateCallbackRunning)
			{
				return;
			}

			try
			{
				_isColorUpdateCallbackRunning = true;
				PreviewColorHex = ColorToColorHex(newColor);
			}
			finally
			{
				_isColorUpdateCallbackRunning = false;
			}
		}

		private static void OnPreviewColorHexChanged(BindableObject bindable, object oldValue, object newValue)
		{
			// The comparison is ordinal, so "ff3300" to "FF3300" still reaches parsing, where the
			// equal colors are then skipped.
			if (oldValue is string oldColorHex &&
			    newValue is string newColorHex &&
			    oldColorHex == newColorHex)
			{
				return;
			}

			((ColorPickerTransform)bindable).OnPreviewColorHexChanged((string)newValue);
		}

		private void OnPreviewColorHexChanged(string newColorHex)
		{
			if (_isColorUpdateCallbackRunning)
			{
				return;
			}

			try
			{
				_isColorUpdateCallbackRunning = true;
				var oldColor = Color;
				// Text that fails to parse, such as a partial "FF33", leaves Color unchanged.
				if (TryParseColorHex(newColorHex, out var newColor) &&
				    !ColorUtil.Approximately(oldColor, newColor, 0.5f / 256f))
				{
					Color = newColor;
				}
			}
			finally
			{
				_isColorUpdateCallbackRunning = false;
			}
		}

		/// <summary>
		/// Clamps each channel to 0..1, scales it to 0..255 and rounds, so (1, 0.2, 0) gives 255,
		/// 51, 0, i.e. "FF3300", with no '#' or alpha.
		/// </summary>
		private static string ColorToColorHex(Color color)
		{
			var r = Mathf.Round(Mathf.Clamp01(color.r) * 0xFF);
			var g = Mathf.Round(Mathf.Clamp01(color.g) * 0xFF);
			var b = Mathf.Round(Mathf.Clamp01(color.b) * 0xFF);
			return $"{(byte)r:X2}{(byte)g:X2}{(byte)b:X2}";
		}

		/// <summary>
		/// On failure outputs magenta and returns false; on success alpha is 1 from the
		/// three-argument Color constructor.
		/// </summary>
		private static bool TryParseColorHex(string colorHex, out Color color)
		{
			if (!s_hexColorRegex.IsMatch(colorHex))
			{
				color = Color.magenta;
				return false;
			}

			// Index 0 exists because the regex requires at least six characters.
			if (colorHex[0] == '#')
			{
				colorHex = colorHex.Substring(1);
			}

			// Each digit pair is divided by 255, e.g. "33" is 51, giving 0.2; values are already
			// within 0..1 before the clamp.
			var r = Mathf.Clamp01(int.Parse(colorHex.Substring(0, 2), NumberStyles.HexNumber) / 255f);
			var g = Mathf.Clamp01(int.Parse(colorHex.Substring(2, 2), NumberStyles.HexNumber) / 255f);
			var b = Mathf.Clamp01(int.Parse(colorHex.Substring(4, 2), NumberStyles.HexNumber) / 255f);
			color = new Color(r, g, b);
			return true;
		}
	}
}
