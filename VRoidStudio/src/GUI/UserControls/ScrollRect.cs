/*
 * Wraps a VRoidStudioScrollRect in a markup control that exposes Viewport, Content and the scroll
 * directions as bindable properties. The constructor binds the wrapped scroll rect to the two
 * scrollbars from the markup and to this control's Horizontal and Vertical. The wrapped scroll
 * rect is added to the hierarchy only once both a viewport and a content are set, and it is added
 * once at most. The file also defines a shared scrollbar colour block, a scroll rect subclass that
 * ignores drags, and modifiers that set the movement type.
 */
using System.Linq;
using Mux.Markup;
using UnityEngine.UI;
using Xamarin.Forms;
using static VRoidStudio.GUI.UserControls.Style;

namespace VRoidStudio.GUI.UserControls
{
    public partial class ScrollRect : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty ViewportProperty
            = BindableProperty.Create(nameof(Viewport), typeof(UnityEngine.RectTransform), typeof(ScrollRect), null, BindingMode.OneWay,
                propertyChanged: OnViewportChanged);

        public static readonly BindableProperty ContentProperty
            = BindableProperty.Create(nameof(Content), typeof(UnityEngine.RectTransform), typeof(ScrollRect), null, BindingMode.OneWay,
                propertyChanged: OnContentChanged);

        public static readonly BindableProperty HorizontalProperty
            = BindableProperty.Create(nameof(Horizontal), typeof(bool), typeof(ScrollRect), true, BindingMode.OneWay);

        public static readonly BindableProperty VerticalProperty
            = BindableProperty.Create(nameof(Vertical), typeof(bool), typeof(ScrollRect), true, BindingMode.OneWay);


        /// <summary>
        /// Built once per type. It reuses CheckBgColor's RGB at alpha 0.35 normal, 0.6 highlighted
        /// or selected, 0.9 pressed and 0 disabled.
        /// </summary>
        public static readonly UnityEngine.UI.ColorBlock Colors = CreateColors();
        
        /// <summary>
        /// Created in the field initializer with clamped movement and no scrollbar spacing, but
        /// kept out of the hierarchy until Activate.
        /// </summary>
        private readonly VRoidStudioScrollRect scrollRect = new VRoidStudioScrollRect
        {
            ScrollSensitivity = 50,
            Movement = new Clamped(),
            HorizontalScrollbarSpacing = 0,
            VerticalScrollbarSpacing = 0
        };


        public UnityEngine.RectTransform Viewport
        {
            get => (UnityEngine.RectTransform) GetValue(ViewportProperty);
            set => SetValue(ViewportProperty, value);
        }

        public UnityEngine.RectTransform Content
        {
            get => (UnityEngine.RectTransform) GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool Horizontal
        {
            get => (bool) GetValue(HorizontalProperty);
            set => SetValue(HorizontalProperty, value);
        }

        public bool Vertical
        {
            get => (bool) GetValue(VerticalProperty);
            set => SetValue(VerticalProperty, value);
        }


        public ScrollRect()
        {
            InitializeComponent();

            // Binds each scrollbar's Body so that its underlying component reaches the wrapped
            // scroll rect whenever it becomes available.
            var horizontalScrollBarBinding = new Binding(nameof(Body), BindingMode.OneWay, source: horizontalScrollbar);
            var verticalScrollBarBinding = new Binding(nameof(Body), BindingMode.OneWay, source: verticalScrollbar);

            scrollRect.SetBinding(VRoidStudioScrollRect.HorizontalScrollbarProperty, horizontalScrollBarBinding);
            scrollRect.SetBinding(VRoidStudioScrollRect.VerticalScrollbarProperty, verticalScrollBarBinding);

            // Forwards this control's direction flags, both true by default, to the wrapped scroll
            // rect.
            var horizontalBinding = new Binding(nameof(Horizontal), BindingMode.OneWay, source: this);
            var verticalBinding = new Binding(nameof(Vertical), BindingMode.OneWay, source: this);

            scrollRect.SetBinding(VRoidStudioScrollRect.HorizontalProperty, horizontalBinding);
            scrollRect.SetBinding(VRoidStudioScrollRect.VerticalProperty, verticalBinding);
        }


        private static UnityEngine.UI.ColorBlock CreateColors()
        {
            var primaryCheckBgColor = CheckBgColor;

            return new UnityEngine.UI.ColorBlock
            {
                colorMultiplier = 1,
                normalColor = new UnityEngine.Color(primaryCheckBgColor.r,
                    primaryCheckBgColor.g,
                    primaryCheckBgColor.b,
                    0.35f),
                highlightedColor = new UnityEngine.Color(primaryCheckBgColor.r,
                    primaryCheckBgColor.g,
                    primaryCheckBgColor.b,
                    0.6f),
                pressedColor = new UnityEngine.Color(primaryCheckBgColor.r,
                    primaryCheckBgColor.g,
                    primaryCheckBgColor.b,
                    0.9f),
                selectedColor = new UnityEngine.Color(primaryCheckBgColor.r,
                    primaryCheckBgColor.g,
                    primaryCheckBgColor.b,
                    0.6f),
                disabledColor = new UnityEngine.Color(primaryCheckBgColor.r,
                    primaryCheckBgColor.g,
                    primaryCheckBgColor.b,
                    0)
            };
        }


        private static void OnViewportChanged(BindableObject sender, object oldValue, object newValue)
        {
            // A null value is ignored, so clearing Viewport leaves the earlier one on the wrapped
            // scroll rect.
            if (newValue == null) return;

            var scrollRect = (ScrollRect) sender;
            scrollRect.scrollRect.Viewport = (UnityEngine.RectTransform) newValue;
            // Activates only when Content is already set; OnContentChanged mirrors this, so
            // whichever arrives second triggers the add.
            if (scrollRect.scrollRect.Content != null) scrollRect.Activate();
        }

        private static void OnContentChanged(BindableObject sender, object oldValue, object newValue)
        {
            if (newValue == null) return;

            var scrollRect = (ScrollRect) sender;
            scrollRect.scrollRect.Content = (UnityEngine.RectTransform) newValue;
            if (scrollRect.scrollRect.Viewport != null) scrollRect.Activate();
        }


        private void Activate()
        {
            // The check keeps later Viewport or Content changes from adding the same child twice.
            if (!this.Contains(scrollRect))
                Add(scrollRect);
        }
    }

    /// <summary>
    /// Overrides OnDrag with an empty body, so pointer drags do not move the content.
    /// </summary>
    internal class VRoidScrollRect : UnityEngine.UI.ScrollRect
    {
        public override void OnDrag(UnityEngine.EventSystems.PointerEventData data)
        {
        }
    }

    /// <summary>
    /// When the body is initialised on the main thread, sets free movement with no bounds.
    /// </summary>
    internal class Unrestricted : Component<VRoidScrollRect>.Modifier
    {
        protected sealed override void InitializeBodyInMainThread()
        {
            Body.movementType = UnityEngine.UI.ScrollRect.MovementType.Unrestricted;
        }
    }

    /// <summary>
    /// Keeps content within the viewport bounds; the wrapped scroll rect uses this as its Movement.
    /// </summary>
    internal class Clamped : Component<VRoidScrollRect>.Modifier
    {
        protected sealed override void InitializeBodyInMainThread()
        {
            Body.movementType = UnityEngine.UI.ScrollRect.MovementType.Clamped;
        }
    }
}
