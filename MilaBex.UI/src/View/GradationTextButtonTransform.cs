/*
 * Declares a button view whose text, size and interactable state are bindable. InitializeComponent
 * builds the button from markup in the other part of this partial class. Each property's value is
 * stored through its BindableProperty, so bindings and direct sets go through the same place. A
 * click is passed on to OnClick subscribers.
 */
using System;
using Mux.Markup;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.UI.View
{
	public sealed partial class GradationTextButtonTransform : Mux.Markup.RectTransform
	{
		/// <summary>
		/// Defaults to true, so a new button can be used until a binding or setter says otherwise.
		/// </summary>
		public static readonly BindableProperty InteractableProperty =
			BindableProperty.Create(nameof(Interactable)
			                      , typeof(bool)
			                      , typeof(GradationTextButtonTransform)
			                      , true
			                      , BindingMode.OneWay);

		/// <summary>
		/// Defaults to null, i.e. no text until one is bound or set.
		/// </summary>
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(nameof(Text)
			                      , typeof(string)
			                      , typeof(GradationTextButtonTransform)
			                      , null
			                      , BindingMode.OneWay);

		/// <summary>
		/// Unless set, a new button uses font size 6, padding 5 and a minimum size of 46 by 18.
		/// </summary>
		public static readonly BindableProperty FontSizeProperty =
			BindableProperty.Create(nameof(FontSize)
			                      , typeof(float)
			                      , typeof(GradationTextButtonTransform)
			                      , 6f
			                      , BindingMode.OneWay);

		public static readonly BindableProperty PaddingProperty =
			BindableProperty.Create(nameof(Padding)
			                      , typeof(float)
			                      , typeof(GradationTextButtonTransform)
			                      , 5f
			                      , BindingMode.OneWay);

		public static readonly BindableProperty MinWidthProperty =
			BindableProperty.Create(nameof(MinWidth)
			                      , typeof(float)
			                      , typeof(GradationTextButtonTransform)
			                      , 46f
			                      , BindingMode.OneWay);

		public static readonly BindableProperty MinHeightProperty =
			BindableProperty.Create(nameof(MinHeight)
			                      , typeof(float)
			                      , typeof(GradationTextButtonTransform)
			                      , 18f
			                      , BindingMode.OneWay);

		/// <summary>
		/// Raised by OnClickDelegate; with no subscribers a click does nothing.
		/// </summary>
		public event Action OnClick;

		public bool Interactable
		{
			get => (bool)GetValue(InteractableProperty);
			set => SetValue(InteractableProperty, value);
		}

		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}

		public float FontSize
		{
			get => (float)GetValue(FontSizeProperty);
			set => SetValue(FontSizeProperty, value);
		}

		public float Padding
		{
			get => (float)GetValue(PaddingProperty);
			set => SetValue(PaddingProperty, value);
		}

		public float MinWidth
		{
			get => (float)GetValue(MinWidthProperty);
			set => SetValue(MinWidthProperty, value);
		}

		public float MinHeight
		{
			get => (float)GetValue(MinHeightProperty);
			set => SetValue(MinHeightProperty, value);
		}

		/// <summary>
		/// Builds the child elements from markup before any property is set by the caller.
		/// </summary>
		public GradationTextButtonTransform() => InitializeComponent();

		/// <summary>
		/// Forwards a click to OnClick subscribers; a null event is skipped, so a click before
		/// anyone subscribes does not throw.
		/// </summary>
		private void OnClickDelegate()
		{
			OnClick?.Invoke();
		}
	}
}
