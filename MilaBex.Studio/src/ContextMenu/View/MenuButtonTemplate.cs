/*
 * View for one menu entry whose BindingContext is a MenuButton. It passes the Menu's context,
 * received through MenuItemBindingContext, down to that MenuButton as an inherited context. This
 * happens on both change paths because either value may arrive first. A click resets Unity's
 * selection before it runs the button's action.
 */
using UnityEngine.EventSystems;
using MilaBex.UI.View;
using Xamarin.Forms;


namespace MilaBex.Studio.ContextMenu.View
{
    public sealed partial class MenuButtonTemplate
    {
        public MenuButtonTemplate()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Cast without a check, so the template's BindingContext must be a MenuButton.
            BindableObject.SetInheritedBindingContext(
                (MenuButton) BindingContext,
                MenuItemBindingContext
            );
        }

        private void OnClick()
        {
            // Moves Unity's current selection off the clicked entry to the EventSystem's first
            // selected object before the button's action runs.
            EventSystem.current.SetSelectedGameObject(
                EventSystem.current.firstSelectedGameObject
            );
            ((MenuButton) BindingContext).OnClick();
        }

        private static void OnMenuItemBindingContextChanged(
            BindableObject sender,
            object oldValue,
            object newValue
        )
        {
            // Skipped while no MenuButton is attached yet; OnBindingContextChanged applies the
            // value once one is.
            if (sender.BindingContext != null)
            {
                BindableObject.SetInheritedBindingContext(
                    (MenuButton) sender.BindingContext,
                    newValue
                );
            }
        }

        public object MenuItemBindingContext
        {
            get => GetValue(MenuItemBindingContextProperty);
            set { SetValue(MenuItemBindingContextProperty, value); }
        }

        public static readonly BindableProperty MenuItemBindingContextProperty = BindableProperty.Create(
            "MenuItemBindingContext",
            typeof(object),
            typeof(MenuButtonTemplate),
            propertyChanged: OnMenuItemBindingContextChanged
        );
    }
}
