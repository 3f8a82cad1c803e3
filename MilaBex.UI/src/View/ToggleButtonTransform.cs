/*
 * Describes a toggle button's layout as a Mux.Markup RectTransform whose bindable state derives
 * two read-only values for its content. Changing IsOn switches TextColor between white and Gray40.
 * Changing Size or CornerRadiusSize recomputes InternalCornerRadiusSize. Both derived values can
 * be set only through private keys held by this class.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
	public partial class ToggleButtonTransform : Mux.Markup.RectTransform
	{
		public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
			"Interactable",
			typeof(bool),
			typeof(ToggleButtonTransform),
			true);

		public bool Interactable
		{
			get => (bool)GetValue(InteractableProperty);
			set => SetValue(InteractableProperty, value);
		}

		/// <summary>
		/// TwoWay so that toggle changes flow back to the bound source; the true default matches
		/// TextColor's white default, because the change callback does not run for a default value.
		/// </summary>
		public static readonly BindableProperty IsOnProperty = BindableProperty.Create(
			"IsOn", typeof(bool), typeof(ToggleButtonTransform), true, BindingMode.TwoWay,
			propertyChanged: OnIsOnPropertyChanged);

		private static void OnIsOnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((ToggleButtonTransform)bindable).SetValue(s_textColorPropertyKey,
				(bool)newValue ? Colors.White : Colors.Gray40);
		}

		public bool IsOn
		{
			get => (bool)GetValue(IsOnProperty);
			set => SetValue(IsOnProperty, value);
		}

		public static readonly BindableProperty TextProperty = BindableProperty.Create(
			"Text", typeof(string), typeof(ToggleButtonTransform), string.Empty);

		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		/// <summary>
		/// Only this class holds the key, so outside code can read TextColor but cannot set it.
		/// </summary>
		private static readonly BindablePropertyKey s_textColorPropertyKey = BindableProperty.CreateReadOnly(
			"TextColor", typeof(UnityEngine.Color), typeof(ToggleButtonTransform), Colors.White);

		public static readonly BindableProperty TextColorProperty = s_textColorPropertyKey.BindableProperty;

		public UnityEngine.Color TextColor => (UnityEngine.Color)GetValue(TextColorProperty);

		public static readonly BindableProperty SizeProperty = BindableProperty.Create(
			"Size", typeof(float), typeof(ToggleButtonTransform), 40f,
			propertyChanged: OnSizePropertyChanged);

		private static void OnSizePropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			((ToggleButtonTransform)bindable).UpdateSizes();
		}

		public float Size
		{
			get => (float)GetValue(SizeProperty);
			set => SetValue(SizeProperty, value);
		}

		public static readonly BindableProperty CornerRadiusSizeProperty = BindableProperty.Create(
			"CornerRadiusSize", typeof(float?), typeof(ToggleButtonTransform), null,
			propertyChanged: OnCornerRadiusSizePropertyChanged);

		private static void OnCornerRadiusSizePropertyChanged(
			BindableObject bindable,
			object oldvalue,
			object newvalue)
		{
			((ToggleButtonTransform)bindable).UpdateSizes();
		}

		public float? CornerRadiusSize
		{
			get => (float?)GetValue(CornerRadiusSizeProperty);
			set => SetValue(CornerRadiusSizeProperty, value);
		}

		public static readonly BindableProperty IconSizeProperty = BindableProperty.Create(
			"IconSize", typeof(float), typeof(ToggleButtonTransform), 20f);

		public float IconSize
		{
			get => (float)GetValue(IconSizeProperty);
			set => SetValue(IconSizeProperty, value);
		}

		/// <summary>
		/// The default of 20 equals half of Size's default of 40, so the value is already
		/// consistent before UpdateSizes first runs.
		/// </summary>
		private static readonly BindablePropertyKey s_internalCornerRadiusSizePropertyKey =
			BindableProperty.CreateReadOnly(
				"InternalCornerRadiusSize", typeof(float), typeof(ToggleButtonTransform), 20f);

		public static readonly BindableProperty InternalCornerRadiusSizeProperty =
			s_internalCornerRadiusSizePropertyKey.BindableProperty;

		public float InternalCornerRadiusSize => (float)GetValue(InternalCornerRadiusSizeProperty);

		/// <summary>
		/// Uses the explicit radius when one is given, else half the size: Size 60 with no radius
		/// gives 30, a radius of 8 gives 8 whatever the Size, and setting the radius back to null
		/// returns the value to 30.
		/// </summary>
		private void UpdateSizes()
		{
			SetValue(s_internalCornerRadiusSizePropertyKey, CornerRadiusSize ?? Size * 0.5f);
		}

		public ToggleButtonTransform()
		{
			InitializeComponent();
		}
	}
}
