/*
 * Visual template for a MenuToggle: its binding context is the toggle, and it passes the object in
 * MenuItemBindingContext to that toggle as the toggle's inherited binding context. Both a context
 * change and a change of that property trigger the handoff, so it happens whichever of the two is
 * set last.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.ContextMenu.View
{
    sealed partial class MenuToggleTemplate : RectTransform
    {
        public object MenuItemBindingContext
        {
            get => GetValue(MenuItemBindingContextProperty);
            set => SetValue(MenuItemBindingContextProperty, value);
        }

        public static readonly BindableProperty MenuItemBindingContextProperty = BindableProperty.Create(
            nameof(MenuItemBindingContext),
            typeof(object),
            typeof(MenuToggleTemplate),
            defaultValue: null,
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnMenuItemBindingContextChanged);

        public MenuToggleTemplate()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // A null context is skipped, and the cast throws if the context is anything other than
            // a MenuToggle.
            if (BindingContext != null)
                SetInheritedBindingContext((MenuToggle) BindingContext, MenuItemBindingContext);
        }

        static void OnMenuItemBindingContextChanged(BindableObject sender, object oldValue, object newValue)
        {
            if (sender.BindingContext != null)
                SetInheritedBindingContext(((MenuToggle) sender.BindingContext), newValue);
        }
    } // class
} // ns
