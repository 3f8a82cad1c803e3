/*
 * Exposes a MilaBex.UI.Component.TextWithEllipsis body as a bindable Mux.Markup graphic, with one
 * bindable property for each text setting of the body. Each property is built by
 * CreateBindableBodyProperty with a lambda that writes the value onto the matching field of the
 * body. A change made through a property setter reaches the component only through that lambda.
 * AwakeInMainThread copies the current values of all thirteen properties onto the body in one
 * pass, then runs the base awake. The constructor seeds the color and material that every instance
 * starts with.
 */
using Mux.Markup;
using UnityEngine;
using MilaBex.UI.Component;
using BindableProperty = Xamarin.Forms.BindableProperty;
using TextAnchor = UnityEngine.TextAnchor;

namespace MilaBex.UI.View
{
	/// <summary>
	/// Body is the component instance; in this class it is read or written only by the appliers,
	/// IsLimitByVisibleCount and AwakeInMainThread, never by the property setters, which go through
	/// SetValue alone.
	/// </summary>
	public sealed class TextWithEllipsis : Mux.Markup.Graphic<MilaBex.UI.Component.TextWithEllipsis>
	{
		public string Content
		{
			get => (string)GetValue(ContentProperty);
			set => SetValue(ContentProperty, value);
		}

		/// <summary>
		/// The applier receives the component and the new value; "New Text" is what Body.text
		/// receives in AwakeInMainThread if Content is never set.
		/// </summary>
		public static readonly BindableProperty ContentProperty
			= CreateBindableBodyProperty<string>(
				propertyName: nameof(Content),
				bodyType: typeof(TextWithEllipsis),
				valueApplier: (body, value) => body.text = value,
				defaultValue: "New Text");
			

		public UnityEngine.Font Font
		{
			get => (UnityEngine.Font)GetValue(FontProperty);
			set => SetValue(FontProperty, value);
		}

		/// <summary>
		/// The built-in Arial font is loaded once, when the static fields are initialized, and
		/// every instance shares it as its default.
		/// </summary>
		public static readonly BindableProperty FontProperty
			= CreateBindableBodyProperty<UnityEngine.Font>(
				nameof(Font),
				typeof(TextWithEllipsis),
				(body, value) => body.font = value,
				UnityEngine.Resources.GetBuiltinResource<UnityEngine.Font>("Arial.ttf"));


		public int FontSize
		{
			get => (int)GetValue(FontSizeProperty);
			set => SetValue(FontSizeProperty, value);
		}

		public static readonly BindableProperty FontSizeProperty
			= CreateBindableBodyProperty<int>(
				nameof(FontSize),
				typeof(TextWithEllipsis),
				(body, value) => body.fontSize = value,
				defaultValue: 14);


		public FontStyle FontStyle
		{
			get => (FontStyle)GetValue(FontStyleProperty);
			set => SetValue(FontStyleProperty, value);
		}

		public static readonly BindableProperty FontStyleProperty
			= CreateBindableBodyProperty<FontStyle>(
				nameof(FontStyle),
				typeof(TextWithEllipsis),
				(body, value) => body.fontStyle = value,
				defaultValue: FontStyle.Normal);


		public bool ResizeTextForBestFit
		{
			get => (bool)GetValue(ResizeTextForBestFitProperty);
			set => SetValue(ResizeTextForBestFitProperty, value);
		}

		public static readonly BindableProperty ResizeTextForBestFitProperty
			= CreateBindableBodyProperty<bool>(
				nameof(ResizeTextForBestFit),
				typeof(TextWithEllipsis),
				(body, value) => body.resizeTextForBestFit = value,
				defaultValue: false);


		public int ResizeTextMinSize
		{
			get => (int)GetValue(ResizeTextMinSizeProperty);
			set => SetValue(ResizeTextMinSizeProperty, value);
		}

		/// <summary>
		/// Together with ResizeTextMaxSize this bounds the sizes Unity may choose when
		/// ResizeTextForBestFit is true, so with the defaults the size ranges from 10 to 40; both
		/// limits have no effect while best fit is false.
		/// </summary>
		public static readonly BindableProperty ResizeTextMinSizeProperty
			= CreateBindableBodyProperty<int>(
				nameof(ResizeTextMinSize),
				typeof(TextWithEllipsis),
				(body, value) => body.resizeTextMinSize = value,
				defaultValue: 10);


		public int ResizeTextMaxSize
		{
			get => (int)GetValue(ResizeTextMaxSizeProperty);
			set => SetValue(ResizeTextMaxSizeProperty, value);
		}

		public static readonly BindableProperty ResizeTextMaxSizeProperty
			= CreateBindableBodyProperty<int>(
				nameof(ResizeTextMaxSize),
				typeof(TextWithEllipsis),
				(body, value) => body.resizeTextMaxSize = value,
				defaultValue: 40);


		public TextAnchor Alignment
		{
			get => (TextAnchor)GetValue(AlignmentProperty);
			set => SetValue(AlignmentProperty, value);
		}

		public static readonly BindableProperty AlignmentProperty
			= CreateBindableBodyProperty<TextAnchor>(
				nameof(Alignment),
				typeof(TextWithEllipsis),
				(body, value) => body.alignment = value,
				defaultValue: TextAnchor.UpperLeft);


		public bool AlignByGeometry
		{
			get => (bool)GetValue(AlignByGeometryProperty);
			set => SetValue(AlignByGeometryProperty, value);
		}

		public static readonly BindableProperty AlignByGeometryProperty
			= CreateBindableBodyProperty<bool>(
				nameof(AlignByGeometry),
				typeof(TextWithEllipsis),
				(body, value) => body.alignByGeometry = value,
				defaultValue: false);


		public HorizontalWrapMode HorizontalOverflow
		{
			get => (HorizontalWrapMode)GetValue(HorizontalOverflowProperty);
			set => SetValue(HorizontalOverflowProperty, value);
		}

		/// <summary>
		/// With Wrap here and Truncate for VerticalOverflow as defaults, lines wrap at the width
		/// and text that does not fit the height is cut off instead of spilling out.
		/// </summary>
		public static readonly BindableProperty HorizontalOverflowProperty
			= CreateBindableBodyProperty<HorizontalWrapMode>(
				nameof(HorizontalOverflow),
				typeof(TextWithEllipsis),
				(body, value) => body.horizontalOverflow = value,
				defaultValue: HorizontalWrapMode.Wrap);


		public VerticalWrapMode VerticalOverflow
		{
			get => (VerticalWrapMode)GetValue(VerticalOverflowProperty);
			set => SetValue(VerticalOverflowProperty, value);
		}

		public static readonly BindableProperty VerticalOverflowProperty
			= CreateBindableBodyProperty<VerticalWrapMode>(
				nameof(VerticalOverflow),
				typeof(TextWithEllipsis),
				(body, value) => body.verticalOverflow = value,
				defaultValue: VerticalWrapMode.Truncate);


		public float LineSpacing
		{
			get => (float)GetValue(LineSpacingProperty);
			set => SetValue(LineSpacingProperty, value);
		}

		public static readonly BindableProperty LineSpacingProperty
			= CreateBindableBodyProperty<float>(
				nameof(LineSpacing),
				typeof(TextWithEllipsis),
				(body, value) => body.lineSpacing = value,
				defaultValue: 1);


		public bool SupportRichText
		{
			get => (bool)GetValue(SupportRichTextProperty);
			set => SetValue(SupportRichTextProperty, value);
		}

		public static readonly BindableProperty SupportRichTextProperty
			= CreateBindableBodyProperty<bool>(
				nameof(SupportRichText),
				typeof(TextWithEllipsis),
				(body, value) => body.supportRichText = value,
				defaultValue: true);


		/// <summary>
		/// This value is read straight from the body and has no bindable property behind it, so
		/// bindings get no change notification when the component's value changes.
		/// </summary>
		public bool IsLimitByVisibleCount => Body.LimitByVisibleCount;

		public TextWithEllipsis()
		{
			// Starts every instance with an opaque dark gray (50, 50, 50, alpha 255) and the
			// default material from StaticResources.
			SetValueCore(ColorProperty, new Color32(50, 50, 50, 255));
			Material = StaticResources.VRoidUIDefaultMaterial;
		}

		protected override void AwakeInMainThread()
		{
			// Every stored value is pushed onto the body here, so the component matches the view
			// even for properties that were never set and still hold their defaults.
			Body.text = Content;
			Body.font = Font;
			Body.fontSize = FontSize;
			Body.fontStyle = FontStyle;
			Body.resizeTextForBestFit = ResizeTextForBestFit;
			Body.resizeTextMinSize = ResizeTextMinSize;
			Body.resizeTextMaxSize = ResizeTextMaxSize;
			Body.alignment = Alignment;
			Body.alignByGeometry = AlignByGeometry;
			Body.horizontalOverflow = HorizontalOverflow;
			Body.verticalOverflow = VerticalOverflow;
			Body.lineSpacing = LineSpacing;
			Body.supportRichText = SupportRichText;
			// The base awake runs only after the body carries all thirteen values.
			base.AwakeInMainThread();
		}
	}
}
