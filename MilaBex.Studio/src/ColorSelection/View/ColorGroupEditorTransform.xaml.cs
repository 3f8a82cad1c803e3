/*
 * Code-behind for a RectTransform view that exposes a read-only ShowTabs flag, recomputed from the
 * binding context both right after component initialization and whenever the binding context
 * changes.
 */
using Mux;
using Mux.Markup;
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.ColorSelection.View
{
    public sealed partial class ColorGroupEditorTransform : RectTransform
    {
        public bool ShowTabs
        {
            get => (bool)GetValue(ShowTabsProperty);
            // SetValue on a read-only bindable property throws, so writes go through the private
            // key rather than ShowTabsProperty.
            private set => SetValue(s_ShowTabsProperty, value);
        }

        public ColorGroupEditorTransform()
        {
            InitializeComponent();
            InitializeProperties();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            InitializeProperties();
        }

        private void InitializeProperties()
        {
            // Any other binding context, including null, hides the tabs.
            if (!(BindingContext is ViewModel.ColorGroupEditor colorGroupEditor))
            {
                ShowTabs = false;
                return;
            }

            // Tabs show only for two or more items; the one-item group built for an ungrouped
            // sub-selection gives false.
            ShowTabs = (2 <= colorGroupEditor.ColorGroup.ColorItems.Count);
        }

        private static readonly BindablePropertyKey s_ShowTabsProperty = BindableProperty.CreateReadOnly(
            nameof(ShowTabs),
            typeof(bool),
            typeof(ColorGroupEditorTransform),
            false);
        public static readonly BindableProperty ShowTabsProperty = s_ShowTabsProperty.BindableProperty;
    }
}
