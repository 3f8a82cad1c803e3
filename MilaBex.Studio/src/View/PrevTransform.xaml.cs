/*
 * Declares a markup-built RectTransform view whose only member besides its constructor is a
 * bindable Color, defaulting to Colors.Gray60 and bound one-way, so sources push into it and it
 * never writes back.
 */
using Mux.Markup;
using UnityEngine;
using MilaBex.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = UnityEngine.Color;
using RectTransform = Mux.Markup.RectTransform;

namespace MilaBex.Studio.View
{
		public sealed partial class PrevTransform : RectTransform
		{
				public PrevTransform()
				{
						InitializeComponent();
				}

				public Color Color
				{
						get => (Color)GetValue(ColorProperty);
						set => SetValue(ColorProperty, value);
				}

				public static readonly BindableProperty ColorProperty = BindableProperty.Create(
						nameof(Color), typeof(Color), typeof(PrevTransform), Colors.Gray60,
						BindingMode.OneWay);
		}
}
