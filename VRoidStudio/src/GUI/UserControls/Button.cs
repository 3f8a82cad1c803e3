/*
 * Defines a reusable button control whose layout is loaded from the markup paired with this class,
 * with bindable padding, width-expansion, interactable and content-rotation settings. The
 * constructor calls InitializeComponent, and __InitComponentRuntime loads the markup and captures
 * the element named "content", which then becomes the default value of the read-only Content
 * property. OnClick raises the public Click event.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Mux.Markup;
using UnityEngine;

namespace VRoidStudio.GUI.UserControls
{
	public partial class Button : Mux.Markup.RectTransform
	{
		/// <summary>
		/// Content is read-only from outside and flows one way to the binding source, so markup can
		/// bind to it to reach the inner content element.
		/// </summary>
		private static readonly BindablePropertyKey ContentPropertyKey = BindableProperty.CreateReadOnly (nameof (Content), typeof(Mux.Markup.RectTransform), typeof (Button),
			null, BindingMode.OneWayToSource, null, null, null, null, CreateDefaultContent);

		/// <summary>
		/// Default-value creator for Content: it returns the instance's content field, so the value
		/// is only meaningful once __InitComponentRuntime has assigned that field from the loaded
		/// markup.
		/// </summary>
		private static Mux.Markup.RectTransform CreateDefaultContent (BindableObject sender)
		{
			return ((Button)sender).content;
		}

		private static readonly BindableProperty ContentLocalEulerAnglesProperty = BindableProperty.Create(nameof (ContentLocalEulerAngles), typeof(Vector3), typeof(Button), Vector3.zero);
		public static readonly BindableProperty ExpandWidthProperty = BindableProperty.Create (nameof (ExpandWidth), typeof(bool), typeof (Button), null);
		public static readonly BindableProperty InteractableProperty = BindableProperty.Create (nameof (Interactable), typeof(bool), typeof (Button), true);
		/// <summary>
		/// Padding defaults are 5 on the left and right and 2 on the top and bottom.
		/// </summary>
		public static readonly BindableProperty PaddingLeftProperty = BindableProperty.Create (nameof (PaddingLeft), typeof(float), typeof (Button), 5f);
		public static readonly BindableProperty PaddingTopProperty = BindableProperty.Create (nameof (PaddingTop), typeof(float), typeof (Button), 2f);
		public static readonly BindableProperty PaddingRightProperty = BindableProperty.Create (nameof (PaddingRight), typeof(float), typeof (Button), 5f);
		public static readonly BindableProperty PaddingBottomProperty = BindableProperty.Create (nameof (PaddingBottom), typeof(float), typeof (Button), 2f);

		public event System.Action Click;

		public bool ExpandWidth {
			get { return (bool)GetValue (ExpandWidthProperty); }
			set { SetValue (ExpandWidthProperty, value); }
		}

		public bool Interactable {
			get { return (bool)GetValue (InteractableProperty); }
			set { SetValue (InteractableProperty, value); }
		}

		public float PaddingLeft {
			get { return (float)GetValue (PaddingLeftProperty); }
			set { SetValue (PaddingLeftProperty, value); }
		}

		public float PaddingTop {
			get { return (float)GetValue (PaddingTopProperty); }
			set { SetValue (PaddingTopProperty, value); }
		}

		public float PaddingRight {
			get { return (float)GetValue (PaddingRightProperty); }
			set { SetValue (PaddingRightProperty, value); }
		}

		public float PaddingBottom {
			get { return (float)GetValue (PaddingBottomProperty); }
			set { SetValue (PaddingBottomProperty, value); }
		}

		public static readonly BindableProperty ContentProperty = ContentPropertyKey.BindableProperty;

		public Mux.Markup.RectTransform Content {
			get { return (Mux.Markup.RectTransform)GetValue (ContentProperty); }
			set { SetValue (ContentProperty, value); }
		}

		public Vector3 ContentLocalEulerAngles {
			get { return (Vector3)GetValue (ContentLocalEulerAnglesProperty); }
			set { SetValue (ContentLocalEulerAnglesProperty, value); }
		}

		public Button ()
		{
			InitializeComponent ();
		}

		private void OnClick ()
		{
			Click?.Invoke ();
		}

		/// <summary>
		/// Loads the markup onto this instance, then looks up the element named "content" in the
		/// resulting name scope; the name must match the markup or the field receives null.
		/// </summary>
		private void __InitComponentRuntime () {
var __nameScope = NameScope.GetNameScope (Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (Button)));
this.content = (Mux.Markup.RectTransform)__nameScope.FindByName ("content");
		}
	}
}
