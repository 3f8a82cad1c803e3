/*
 * Lets the user pick a gaze point by pressing inside a rectangle, then moves a marker graphic to
 * match. A press is converted to rect-local coordinates, normalized, clamped and written to Point.
 * The two-way bindable Point, PointX and PointY keep each other in sync through their change
 * callbacks, and the X and Y callbacks place the marker. The border color binding reflects
 * Interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Mux;
using Mux.Markup;
using Xamarin.Forms;
using MilaBex.UI;
using MilaBex.UI.Component;
using MilaBex.UI.View;

namespace MilaBex.Studio.View
{
	sealed partial class GazePicker : Mux.Markup.RectTransform
	{
		public static readonly BindableProperty InteractableProperty = BindableProperty.Create(
			nameof(Interactable), typeof(bool),
			typeof(GazePicker), true,
			propertyChanged: OnInteractableChanged
		);

		public static readonly BindableProperty PointProperty = BindableProperty.Create(
			nameof(Point), typeof(Vector2),
			typeof(GazePicker), Vector2.zero,
			BindingMode.TwoWay,
			propertyChanged: OnPointChanged
		);

		public static readonly BindableProperty PointXProperty = BindableProperty.Create(
			nameof(PointX), typeof(float),
			typeof(GazePicker), 0f,
			BindingMode.TwoWay,
			propertyChanged: OnPointXChanged
		);

		public static readonly BindableProperty PointYProperty = BindableProperty.Create(
			nameof(PointY), typeof(float),
			typeof(GazePicker), 0f,
			BindingMode.TwoWay,
			propertyChanged: OnPointYChanged
		);

		public bool Interactable
		{
			get { return (bool)GetValue(InteractableProperty); }
			set { SetValue(InteractableProperty, value); }
		}

		public Vector2 Point
		{
			get { return (Vector2)GetValue(PointProperty); }
			set { SetValue(PointProperty, value); }
		}

		public float PointX
		{
			get { return (float)GetValue(PointXProperty); }
			set { SetValue(PointXProperty, value); }
		}

		public float PointY
		{
			get { return (float)GetValue(PointYProperty); }
			set { SetValue(PointYProperty, value); }
		}


		public GazePicker()
		{
			InitializeComponent();
			SetBorderColor();
		}

		static void OnInteractableChanged(BindableObject sender, object oldValue, object newValue)
		{
			var gazePicker = (GazePicker)sender;
			gazePicker.SetBorderColor();
		}

		void OnPointerDown(BaseEventData data)
		{
			// Presses are ignored while Interactable is false, leaving Point unchanged.
			if(!Interactable)
			{
				return;
			}
			
			var pointerData = (PointerEventData)data;
			Vector2 point;
			RectTransformUtility.ScreenPointToLocalPointInRectangle(Body, pointerData.position, pointerData.pressEventCamera, out point);
			// The local point is measured from the rect's pivot, so dividing by size gives
			// fractions of the rect; with a centered pivot, a press at local (50, 40) in a 200 by
			// 100 rect becomes (0.25, 0.4).
			point /= Body.rect.size;

			point.x = Mathf.Clamp(point.x, -0.5f, 0.5f);
			// Y is clamped and then halved, so its range is -0.25 to 0.25 while X stays within
			// -0.5 to 0.5; the example becomes (0.25, 0.2).
			point.y = 0.5f * Mathf.Clamp(point.y, -0.5f, 0.5f);

			Point = point;
		}

		void SetBorderColor()
		{
			// Without a binding context no border binding is set, so in that case the constructor
			// call leaves the border as it is.
			if(BindingContext == null)
			{
				return;
			}

			if(Interactable)
			{
				_border.SetBinding(
					Graphic<MilaBex.UI.Component.Border>.ColorProperty,
					ViewModelBase.CreateColorBinding(nameof(ColorSet.CaldatraBlue))
				);
			}
			else
			{
				_border.SetBinding(
					Graphic<MilaBex.UI.Component.Border>.ColorProperty,
					ViewModelBase.CreateColorBinding(nameof(ColorSet.BlackFade20))
				);
			}
		}

		static void OnPointChanged(BindableObject sender, object oldValue, object newValue)
		{
			var gazePicker = (GazePicker)sender;
			var point = (Vector2)newValue;

			// The inequality checks end the round trip: setting PointX calls back into
			// OnPointXChanged, which finds Point already matching and does not set it again.
			if(point.x != gazePicker.PointX)
			{
				gazePicker.PointX = point.x;
			}

			if(point.y != gazePicker.PointY)
			{
				gazePicker.PointY = point.y;
			}
		}

		static void OnPointXChanged(BindableObject sender, object oldValue, object newValue)
		{
			var gazePicker = (GazePicker)sender;
			var point = gazePicker.Point;
			var value = (float)newValue;

			if(value != point.x)
			{
				point.x = value;
				gazePicker.Point = point;
			}

			if(gazePicker._pointGraphic != null)
			{
				// Maps X from -0.5..0.5 to an anchor of 0..1, so 0.25 gives 0.75.
				gazePicker._pointGraphic.X.Anchor = Mathf.Clamp01(value + 0.5f);
			}
		}

		static void OnPointYChanged(BindableObject sender, object oldValue, object newValue)
		{
			var gazePicker = (GazePicker)sender;
			var point = gazePicker.Point;
			var value = (float)newValue;

			if(value != point.y)
			{
				point.y = value;
				gazePicker.Point = point;
			}

			if(gazePicker._pointGraphic != null)
			{
				// Doubling undoes the halving of Y, so -0.25..0.25 maps to 0..1, and 0.2 gives
				// 0.9.
				gazePicker._pointGraphic.Y.Anchor = Mathf.Clamp01(2f * value + 0.5f);
			}
		}
	}
}
