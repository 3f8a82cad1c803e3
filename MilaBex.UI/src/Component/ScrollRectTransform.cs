/*
 * Wraps an inner VRoidStudioScrollRect node and exposes its viewport, content and scroll axes as
 * bindable properties. The constructor wires the bindings. Each scrollbar node's Body feeds the
 * matching scrollbar of the inner scroll rect, and this node's Horizontal and Vertical flow into
 * it. The inner scroll rect's Body flows back into InternalScrollRectBody, whose change handler
 * republishes it as the read-only ScrollRectBody. Viewport and Content changes are forwarded to
 * the inner scroll rect, which is added as a child once both are set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xamarin.Forms;
using Mux.Markup;

namespace MilaBex.UI.Component
{
    public partial class ScrollRectTransform : Mux.Markup.RectTransform
    {
        /// <summary>
        /// The default is null. OnViewportChanged forwards only non-null values to the inner scroll
        /// rect.
        /// </summary>
        public static readonly BindableProperty ViewportProperty = BindableProperty.Create
        (
            propertyName: nameof(Viewport),
            returnType: typeof(UnityEngine.RectTransform),
            declaringType: typeof(ScrollRectTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnViewportChanged
        );

        public static readonly BindableProperty ContentProperty = BindableProperty.Create
        (
            propertyName: nameof(Content),
            returnType: typeof(UnityEngine.RectTransform),
            declaringType: typeof(ScrollRectTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnContentChanged
        );

        /// <summary>
        /// Both axes default to true, so content scrolls both ways unless an axis is turned off.
        /// The constructor's bindings carry these values into the inner scroll rect.
        /// </summary>
        public static readonly BindableProperty HorizontalProperty = BindableProperty.Create
        (
            propertyName: nameof(Horizontal),
            returnType: typeof(bool),
            declaringType: typeof(ScrollRectTransform),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay
        );

        public static readonly BindableProperty VerticalProperty = BindableProperty.Create
        (
            propertyName: nameof(Vertical),
            returnType: typeof(bool),
            declaringType: typeof(ScrollRectTransform),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay
        );

        /// <summary>
        /// This property is the target of a binding from the inner scroll rect's Body. Each change
        /// is copied into ScrollRectBody.
        /// </summary>
        internal static readonly BindableProperty InternalScrollRectBodyProperty = BindableProperty.Create
        (
            propertyName: "InternalScrollRectBody",
            returnType: typeof(VRoidScrollRect),
            declaringType: typeof(ScrollRectTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: (BindableObject bindable, object oldValue, object newValue) =>
            {
                ((ScrollRectTransform)bindable).OnInternalScrollRectBodyChanged();
            }
        );

        /// <summary>
        /// Only holders of this key can set the value, so ScrollRectBody is writable only inside
        /// this class. The OneWayToSource default pushes the value out to binding targets.
        /// </summary>
        private static readonly BindablePropertyKey s_ScrollRectBodyPropertyKey = BindableProperty.CreateReadOnly
        (
            propertyName: nameof(ScrollRectBody),
            returnType: typeof(UnityEngine.UI.ScrollRect),
            declaringType: typeof(ScrollRectTransform),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWayToSource
        );

        public static readonly BindableProperty ScrollRectBodyProperty = s_ScrollRectBodyPropertyKey.BindableProperty;

        public UnityEngine.RectTransform Viewport
        {
            get => (UnityEngine.RectTransform)GetValue(ViewportProperty);
            set => SetValue(ViewportProperty, value);
        }

        public UnityEngine.RectTransform Content
        {
            get => (UnityEngine.RectTransform)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool Horizontal
        {
            get => (bool)GetValue(HorizontalProperty);
            set => SetValue(HorizontalProperty, value);
        }

        public bool Vertical
        {
            get => (bool)GetValue(VerticalProperty);
            set => SetValue(VerticalProperty, value);
        }

        internal VRoidScrollRect InternalScrollRectBody
        {
            get => (VRoidScrollRect)GetValue(InternalScrollRectBodyProperty);
            set => SetValue(InternalScrollRectBodyProperty, value);
        }

        public UnityEngine.UI.ScrollRect ScrollRectBody
        {
            get => (UnityEngine.UI.ScrollRect)GetValue(ScrollRectBodyProperty);
            private set => SetValue(s_ScrollRectBodyPropertyKey, value);
        }

        /// <summary>
        /// Each scrollbar node's Body is bound onto the inner scroll rect's matching scrollbar
        /// property in the constructor.
        /// </summary>
        private Mux.Markup.Scrollbar _horizontalScrollbar = new Mux.Markup.Scrollbar();

        private Mux.Markup.Scrollbar _verticalScrollbar = new Mux.Markup.Scrollbar();

        public ScrollRectTransform()
        {
            InitializeComponent();

            // Once a scrollbar node has a Body, the binding hands it to the inner scroll rect.
            Binding hb = new Binding("Body", BindingMode.OneWay, source: _horizontalScrollbar);
            Binding vb = new Binding("Body", BindingMode.OneWay, source: _verticalScrollbar);
            _scrollRect.SetBinding(VRoidStudioScrollRect.HorizontalScrollbarProperty, hb);
            _scrollRect.SetBinding(VRoidStudioScrollRect.VerticalScrollbarProperty, vb);

            Binding hb1 = new Binding("Horizontal", BindingMode.OneWay, source: this);
            Binding vb1 = new Binding("Vertical", BindingMode.OneWay, source: this);
            _scrollRect.SetBinding(VRoidStudioScrollRect.HorizontalProperty, hb1);
            _scrollRect.SetBinding(VRoidStudioScrollRect.VerticalProperty, vb1);

            // BindingMode.Default takes the property's own default mode, which for
            // InternalScrollRectBodyProperty is OneWay.
            Binding binding = new Binding("Body", BindingMode.Default, source: _scrollRect);
            SetBinding(InternalScrollRectBodyProperty, binding);
        }

        /// <summary>
        /// Field initializers run before the constructor body, so _scrollRect already exists when
        /// the constructor binds to it. The settings are scroll sensitivity 50, clamped movement
        /// and no gap between the scrollbars and the viewport.
        /// </summary>
        private readonly VRoidStudioScrollRect _scrollRect = new VRoidStudioScrollRect()
        {
            ScrollSensitivity = 50.0f,
            Movement = new Clamped(),
            HorizontalScrollbarSpacing = 0.0f,
            VerticalScrollbarSpacing = 0.0f,
        };

        private void Activate()
        {
            // Both change handlers can call this method, and the Contains check makes sure the
            // inner scroll rect is added as a child at most once.
            if (!Enumerable.Contains<Node>(this, _scrollRect))
            {
                Add(_scrollRect);
            }
        }

        private static void OnViewportChanged(BindableObject sender, object oldValue, object newValue)
        {
            // Null is ignored, so clearing Viewport neither clears the inner scroll rect's
            // viewport nor removes the child.
            if (newValue != null)
            {
                ScrollRectTransform transform = (ScrollRectTransform)sender;
                transform._scrollRect.Viewport = (UnityEngine.RectTransform)newValue;

                // The child is added only when both values are set. If Content was set first,
                // nothing was added then, and this Viewport change now calls Activate.
                if (transform._scrollRect.Content != null)
                {
                    transform.Activate();
                }
            }
        }

        private static void OnContentChanged(BindableObject sender, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                ScrollRectTransform transform = (ScrollRectTransform)sender;
                transform._scrollRect.Content = (UnityEngine.RectTransform)newValue;

                if (transform._scrollRect.Viewport != null)
                {
                    transform.Activate();
                }
            }
        }

        private void OnInternalScrollRectBodyChanged()
        {
            // The value is mirrored into the public read-only property through its private setter.
            ScrollRectBody = InternalScrollRectBody;
        }
    }
}
