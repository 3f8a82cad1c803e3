/*
 * Tab item view whose text color shows whether it is the active tab. When ActiveItem is the very
 * object this item is bound to, TextColor binds to ColorSet.GrayWhite, otherwise to
 * ColorSet.TextMediumEmphasis. Either side of that comparison can change, so the binding is
 * rebuilt at construction, on each ActiveItem change and on each binding context change.
 */
using Mux.Markup;
using MilaBex.Studio.ColorSelection.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MilaBex.Studio.ColorSelection.View
{
    public sealed partial class ColorTabItemTransform : RectTransform
    {
        /// <summary>
        /// Two-way by default, so a selection made here can flow back to the bound source.
        /// </summary>
        public static readonly BindableProperty ActiveItemProperty = BindableProperty.Create(
            nameof(ActiveItem), typeof(ColorItem), typeof(ColorTabItemTransform),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnActiveItemChanged);

        public ColorItem ActiveItem
        {
            get { return (ColorItem)GetValue(ActiveItemProperty); }
            set { SetValue(ActiveItemProperty, value); }
        }

        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
            nameof(TextColor), typeof(UnityEngine.Color), typeof(ColorTabItemTransform));

        public UnityEngine.Color TextColor
        {
            get { return (UnityEngine.Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public ColorTabItemTransform()
        {
            InitializeComponent();
            UpdateTextColor();
        }

        private static void OnActiveItemChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            var transform = (ColorTabItemTransform)bindable;
            transform.UpdateTextColor();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateTextColor();
        }

        private void UpdateTextColor()
        {
            // The cast to object makes this a reference comparison, so two distinct items that
            // compare equal still count as different tabs.
            var textColorPath = (object)ActiveItem == BindingContext
                ? "ColorSet.GrayWhite"
                : "ColorSet.TextMediumEmphasis";
            // The path has no explicit source, so it resolves against this item's BindingContext,
            // and setting it replaces the previous TextColor binding.
            SetBinding(TextColorProperty, new Binding(textColorPath));
        }
    }
}
