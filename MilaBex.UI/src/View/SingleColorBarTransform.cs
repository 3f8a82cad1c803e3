/*
 * A color bar view that keeps a Unity Color and a hex string in step and can pick a color with an
 * on-screen eyedropper. Color and PreviewColorHex are two-way bindable properties: a change to
 * either runs a static callback that filters out no-op changes and then updates the other, guarded
 * by a shared flag so the update does not echo back. Clicking the eyedropper subscribes to the
 * scene's EyeDropperControl, raises IsActiveBlocker, disables the button and enlarges the blocker
 * layouts. A picked color is written into Color, and a cancel unsubscribes, stops the control and
 * re-enables the button.
 */
using System;
using UnityEngine;
using Mux.Markup;
using MilaBex.UI.Component;
using MilaBex.UI.Util;
using Xamarin.Forms;
using Color = UnityEngine.Color;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.UI.View
{
public sealed partial class SingleColorBarTransform : RectTransform
{
	/// <summary>
	/// カラープレビュー（16進数コードの数字と色が表示されたボタン）を表示するか。
	/// </summary>
	public bool ShowColorPreview
	{
		get { return (bool)GetValue(ShowColorPreviewProperty); }
		set { SetValue(ShowColorPreviewProperty, value); }
	}
	public static readonly BindableProperty ShowColorPreviewProperty =
		BindableProperty.Create(nameof(ShowColorPreview), typeof(bool), typeof(SingleColorBarTransform),
		defaultValue: true, propertyChanged: null);

	/// <summary>
	/// スポイトが表示されているかどうか。
	/// </summary>
	public bool ShowEyeDropper
	{
		get { return (bool)GetValue(ShowEyeDropperProperty); }
		set { SetValue(ShowEyeDropperProperty, value); }
	}
	public static readonly BindableProperty ShowEyeDropperProperty =
		BindableProperty.Create(nameof(ShowEyeDropper), typeof(bool), typeof(SingleColorBarTransform),
		defaultValue: true, propertyChanged: null);

	/// <summary>
	/// カラープレビュー（16進数コードの数字と色が表示されたボタン）の16進数コードを表示するか。
	/// </summary>
	public bool ShowColorCode
	{
		get { return (bool)GetValue(ShowColorCodeProperty); }
		set { SetValue(ShowColorCodeProperty, value); }
	}
	public static readonly BindableProperty ShowColorCodeProperty =
		BindableProperty.Create(nameof(ShowColorCode), typeof(bool), typeof(SingleColorBarTransform),
		defaultValue: true, propertyChanged: null);

	/// <summary>
	/// プレビューボタンを有効にするかどうか。
	/// </summary>
	public bool EnableColorPreviewButton
	{
		get { return (bool)GetValue(EnableColorPreviewButtonProperty); }
		set { SetValue(EnableColorPreviewButtonProperty, value); }
	}
	public static readonly BindableProperty EnableColorPreviewButtonProperty =
		BindableProperty.Create(nameof(EnableColorPreviewButton), typeof(bool), typeof(SingleColorBarTransform),
		defaultValue: true, propertyChanged: null);

	public Color Color
	{
		get { return (Color)GetValue(ColorProperty); }
		set { SetValue(ColorProperty, value); }
	}
	public static readonly BindableProperty ColorProperty = 
		BindableProperty.Create(nameof(Color), typeof(Color), typeof(SingleColorBarTransform),
		defaultValue: Color.magenta, defaultBindingMode: BindingMode.TwoWay,
		propertyChanged: OnColorChanged);

	public string PreviewColorHex
	{
		get { return (string)GetValue(PreviewColorHexProperty); }
		set { SetValue(PreviewColorHexProperty, value); }
	}
	public static readonly BindableProperty PreviewColorHexProperty = 
		BindableProperty.Create(nameof(PreviewColorHex), typeof(string), typeof(SingleColorBarTransform),
		defaultValue: "000000", defaultBindingMode: BindingMode.TwoWay,
		propertyChanged: OnPreviewColorHexChanged);

	public bool IsActiveBlocker
	{
		get { return (bool)GetValue(IsActiveBlockerProperty);}
		set { SetValue(IsActiveBlockerProperty, value); }
	}
	public static readonly BindableProperty IsActiveBlockerProperty = BindableProperty.Create(
		nameof(IsActiveBlocker), typeof(bool), typeof(SingleColorBarTransform), false, BindingMode.TwoWay);
		
	/// <summary>
	/// Settable only from inside the class. The defaultValueCreator gives each instance its own
	/// Sized, which OnClickEyedropper casts to and resizes, so the cast holds unless the value is
	/// replaced.
	/// </summary>
	public RectTransformLayout BlockerLayoutX
	{
		get => (RectTransformLayout)GetValue(BlockerLayoutXProperty);
		private set => SetValue(s_BlockerLayoutXPropertyKey, value);
	}
	private static readonly BindablePropertyKey s_BlockerLayoutXPropertyKey = BindableProperty.CreateReadOnly(
		nameof(BlockerLayoutX), typeof(RectTransformLayout), typeof(SingleColorBarTransform),
		null, defaultValueCreator: _ => new Sized());
	public static readonly BindableProperty BlockerLayoutXProperty = s_BlockerLayoutXPropertyKey.BindableProperty;

	public RectTransformLayout BlockerLayoutY
	{
		get => (RectTransformLayout)GetValue(BlockerLayoutYProperty);
		private set => SetValue(s_BlockerLayoutYPropertyKey, value);
	}
	private static readonly BindablePropertyKey s_BlockerLayoutYPropertyKey = BindableProperty.CreateReadOnly(
		nameof(BlockerLayoutY), typeof(RectTransformLayout), typeof(SingleColorBarTransform),
		null, defaultValueCreator: _ => new Sized());
	public static readonly BindableProperty BlockerLayoutYProperty = s_BlockerLayoutYPropertyKey.BindableProperty;

	/// <summary>
	/// Raised with no arguments by OnClickColorPreviewHandler; with no subscribers the
	/// null-conditional call does nothing.
	/// </summary>
	public event Action OnClickColorPreview;

	public SingleColorBarTransform()
	{
		InitializeComponent();
	}

	private void OnClickColorPreviewHandler()
	{
		OnClickColorPreview?.Invoke();
	}
	
	private void OnClickEyedropper()
	{
		// Without the button or its Body the method returns before adding listeners, so the
		// blocker stays off and the button stays enabled.
		if (_eyedropperButtonRectTransform == null ||
		    _eyedropperButtonRectTransform.Body == null)
		{
			return;
		}

		var eyedropperControl = EyeDropperControl.GetEyeDropperControl();
		if (eyedropperControl == null)
		{
			Debug.LogError("There is no EyedropperControl object in scene. Aborting");
			return;
		}
		
		// These listeners stay attached after a color is picked; only OnEyedropperCancelled
		// removes them.
		eyedropperControl.OnTriggered.AddListener(OnEyedropperTriggered);
		eyedropperControl.OnCancelled.AddListener(OnEyedropperCancelled);
		IsActiveBlocker = true;
		// BindingContext must be a ViewModelBase, or this cast throws after IsActiveBlocker has
		// already been set.
		eyedropperControl.Play(((ViewModelBase)BindingContext).Resources.EyedropperTexture, _eyedropperButtonRectTransform.Body);
		// After disabling the button, the blocker layouts are sized to twice the screen
		// dimensions, e.g. 1920×1080 gives 3840 and 2160.
		_eyedropperButtonRectTransform.Body.GetComponent<UnityEngine.UI.Button>().interactable = false;
		((Sized)BlockerLayoutX).SizeDelta = Screen.width * 2;
		((Sized)BlockerLayoutY).SizeDelta = Screen.height * 2;
	}

	private void OnEyedropperTriggered(Color color)
	{
		// Assigning Color runs OnColorChanged, which rewrites PreviewColorHex; the eyedropper
		// stays active.
		Color = color;
	}
    
	private void OnEyedropperCancelled()
	{
		if (_eyedropperButtonRectTransform == null ||
		    _eyedropperButtonRectTransform.Body == null)
		{
			return;
		}

		// The control is looked up again here instead of being kept from OnClickEyedropper.
		var eyedropperControl = EyeDropperControl.GetEyeDropperControl();
		eyedropperControl.OnTriggered.RemoveListener(OnEyedropperTriggered);
		eyedropperControl.OnCancelled.RemoveListener(OnEyedropperCancelled);
		IsActiveBlocker = false;
		eyedropperControl.Stop();
		_eyedropperButtonRectTransform.Body.GetComponent<UnityEngine.UI.Button>().interactable = true;
	}

	/// <summary>
	/// Shared by both change paths: while one callback writes the other property, the other
	/// callback sees the flag and returns instead of writing back.
	/// </summary>
	private bool _isColorUpdateCallbackRunning = false;
	
	/// <summary>
	/// If both values are Colors within the tolerance of each other, nothing happens, so small
	/// float differences do not regenerate the hex. Otherwise newValue is cast to Color and handed
	/// to the instance method.
	/// </summary>
	private static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (oldValue is Color oldColor && newValue is Color newColor)
		{
			if (ColorUtil.Approximately(oldColor, newColor, 0.001953125f))
			{
				return;
			}
		}
		
		((SingleColorBarTransform)bindable).OnColorChanged((Color)newValue);
	}

	private void OnColorChanged(Color newColor)
	{
		// True while OnPreviewColorHexChanged is setting Color, so the hex just entered is not
		// replaced by its re-encoding.
		if (_isColorUpdateCallbackRunning)
		{
			return;
		}
        
		try
		{
			// The finally block clears the flag even if the conversion throws, so later changes
			// are not ignored.
			_isColorUpdateCallbackRunning = true;
			PreviewColorHex = ColorUtil.ColorToColorHex(newColor);
		}
		finally
		{
			_isColorUpdateCallbackRunning = false;
		}
	}

	/// <summary>
	/// Equal strings return early; if either value is null the comparison is skipped and the change
	/// goes through.
	/// </summary>
	private static void OnPreviewColorHexChanged(BindableObject bindable, object oldValue, object newValue)
	{
		if (oldValue is string oldStr && newValue is string newStr && oldStr == newStr)
		{
			return;
		}
		
		((SingleColorBarTransform)bindable).OnPreviewColorHexChanged((string)newValue);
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
			var beforeColor = Color;
			// Hex that fails to parse leaves Color unchanged. So does a parsed color within
			// tolerance of the current one, e.g. hex that encodes the color already shown.
			if (ColorUtil.TryParseColorHex(newColorHex, out var nowColor) &&
			    !ColorUtil.Approximately(beforeColor, nowColor, 0.001953125f))
			{
				Color = nowColor;
			}
		}
		finally
		{
			_isColorUpdateCallbackRunning = false;
		}
	}
}
}
