/*
 * Panel shown by PopupColorSelector for picking a color. Its two-way UnityColor property carries
 * the chosen color back to the owner through the binding the owner sets on it. SortingOrder is
 * assigned by the owner from the popup layer it pushes.
 */
using Mux.Markup;
using Xamarin.Forms;
using MilaBex.UI;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.View
{
	public sealed partial class PopupColorSelectorScreen : RectTransform
	{
		/// <summary>
		/// One-way property whose default is an HSV color with hue 0, saturation 0.5 and value 0.5.
		/// It is separate from UnityColor and is not kept in sync with it here.
		/// </summary>
		public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color),
			typeof(ScreenColor), typeof(PopupColorSelectorScreen), ScreenColor.FromHsv(0.0f, 0.5f, 0.5f),
			BindingMode.OneWay);
		public ScreenColor Color
		{
			get { return (ScreenColor)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}

		public static readonly BindableProperty UnityColorProperty = BindableProperty.Create(nameof(UnityColor),
			typeof(UnityEngine.Color), typeof(PopupColorSelectorScreen), UnityEngine.Color.white,
			BindingMode.TwoWay);
		public UnityEngine.Color UnityColor
		{
			get { return (UnityEngine.Color)GetValue(UnityColorProperty); }
			set { SetValue(UnityColorProperty, value); }
		}

		public static readonly BindableProperty SortingOrderProperty = BindableProperty.Create(nameof(SortingOrder),
			typeof(int), typeof(PopupColorSelectorScreen));

		public int SortingOrder
		{
			get { return (int)GetValue(SortingOrderProperty); }
			set { SetValue(SortingOrderProperty, value); }
		}

		public ColorSet ColorSet = new ColorSet();
		public PopupColorSelectorScreen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Raises a change notification for UnityColor after the assignment, so listeners hear of
		/// it even when the new color equals the current one.
		/// </summary>
		public void SetColor(UnityEngine.Color color)
		{
			UnityColor = color;
			OnPropertyChanged(nameof(UnityColor));
		}
	}
}
