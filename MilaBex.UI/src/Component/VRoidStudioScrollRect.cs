/*
 * Exposes the scroll rect's settings as bindable properties. Setting one writes the value straight
 * into the matching field of the VRoidScrollRect body, through the setter passed to
 * CreateBindableBodyProperty. Movement is the exception, because a Modifier acts on the body as a
 * whole rather than on one field. It is applied from its own change callback when a body already
 * exists, and again from AddToInMainThread once the body has been created, so it reaches the body
 * whichever comes first.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;
using RectTransform = UnityEngine.RectTransform;

namespace MilaBex.UI.Component
{
    /// <summary>
    /// Markup for the scroll view that ignores drags (VRoidScrollRect); the properties go to its body.
    /// </summary>
    internal sealed class VRoidStudioScrollRect : Behaviour<VRoidScrollRect>
    {
        /// <summary>
        /// Content and Viewport take RectTransforms from the surrounding markup, and each change is
        /// copied into the body's content and viewport fields.
        /// </summary>
        public static readonly BindableProperty ContentProperty = CreateBindableBodyProperty<RectTransform>(
            nameof(Content), typeof(VRoidStudioScrollRect), (body, value) => body.content = value);

        public static readonly BindableProperty ViewportProperty = CreateBindableBodyProperty<RectTransform>(
            nameof(Viewport), typeof(VRoidStudioScrollRect), (body, value) => body.viewport = value);

        /// <summary>
        /// Horizontal and Vertical default to true, so both axes scroll unless markup turns one
        /// off.
        /// </summary>
        public static readonly BindableProperty HorizontalProperty = CreateBindableBodyProperty<bool>(
            nameof(Horizontal), typeof(VRoidStudioScrollRect), (body, value) => body.horizontal = value, true);

        public static readonly BindableProperty VerticalProperty = CreateBindableBodyProperty<bool>(
            nameof(Vertical), typeof(VRoidStudioScrollRect), (body, value) => body.vertical = value, true);

        /// <summary>
        /// Defaults to 1 when markup leaves it unset.
        /// </summary>
        public static readonly BindableProperty ScrollSensitivityProperty = CreateBindableBodyProperty<float>(
            nameof(ScrollSensitivity), typeof(VRoidStudioScrollRect), (body, value) => body.scrollSensitivity = value, 1f);

        public static readonly BindableProperty HorizontalScrollbarProperty = CreateBindableBodyProperty<UnityEngine.UI.Scrollbar>(
            nameof(HorizontalScrollbar), typeof(VRoidStudioScrollRect), (body, value) => body.horizontalScrollbar = value);

        public static readonly BindableProperty VerticalScrollbarProperty = CreateBindableBodyProperty<UnityEngine.UI.Scrollbar>(
            nameof(VerticalScrollbar), typeof(VRoidStudioScrollRect), (body, value) => body.verticalScrollbar = value);

        public static readonly BindableProperty HorizontalScrollbarSpacingProperty = CreateBindableBodyProperty<float>(
            nameof(HorizontalScrollbarSpacing), typeof(VRoidStudioScrollRect), (body, value) => body.horizontalScrollbarSpacing = value);

        public static readonly BindableProperty VerticalScrollbarSpacingProperty = CreateBindableBodyProperty<float>(
            nameof(VerticalScrollbarSpacing), typeof(VRoidStudioScrollRect), (body, value) => body.verticalScrollbarSpacing = value);

        /// <summary>
        /// The movement modifier sets the body's movement type when the body exists.
        /// </summary>
        public static readonly BindableProperty MovementProperty = BindableProperty.Create(
            nameof(Movement), typeof(Modifier), typeof(VRoidStudioScrollRect), null,
            propertyChanged: (sender, oldValue, newValue) =>
            {
                // Body is null before the component is attached to a GameObject. In that case
                // nothing is applied here, and AddToInMainThread applies Movement later. Setting
                // Movement to null never touches the body, so whatever an earlier Modifier set
                // stays in place.
                var body = ((VRoidStudioScrollRect)sender).Body;
                if (body != null) ((Modifier)newValue)?.InitializeBody(body);
            });

        public RectTransform Content { get => (RectTransform)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
        public RectTransform Viewport { get => (RectTransform)GetValue(ViewportProperty); set => SetValue(ViewportProperty, value); }
        public bool Horizontal { get => (bool)GetValue(HorizontalProperty); set => SetValue(HorizontalProperty, value); }
        public bool Vertical { get => (bool)GetValue(VerticalProperty); set => SetValue(VerticalProperty, value); }
        public float ScrollSensitivity { get => (float)GetValue(ScrollSensitivityProperty); set => SetValue(ScrollSensitivityProperty, value); }
        public UnityEngine.UI.Scrollbar HorizontalScrollbar { get => (UnityEngine.UI.Scrollbar)GetValue(HorizontalScrollbarProperty); set => SetValue(HorizontalScrollbarProperty, value); }
        public UnityEngine.UI.Scrollbar VerticalScrollbar { get => (UnityEngine.UI.Scrollbar)GetValue(VerticalScrollbarProperty); set => SetValue(VerticalScrollbarProperty, value); }
        public float HorizontalScrollbarSpacing { get => (float)GetValue(HorizontalScrollbarSpacingProperty); set => SetValue(HorizontalScrollbarSpacingProperty, value); }
        public float VerticalScrollbarSpacing { get => (float)GetValue(VerticalScrollbarSpacingProperty); set => SetValue(VerticalScrollbarSpacingProperty, value); }
        public Modifier Movement { get => (Modifier)GetValue(MovementProperty); set => SetValue(MovementProperty, value); }

        protected override void AddToInMainThread(GameObject gameObject)
        {
            base.AddToInMainThread(gameObject);
            // Must follow base.AddToInMainThread, since Body is used right after it. A Movement
            // set before attachment was skipped by the change callback and takes effect only here.
            Movement?.InitializeBody(Body);
        }
    }
}
