/*
 * Clickable menu entry: the view model adds an item's action to Click, and MenuButtonTemplate
 * calls OnClick, which raises Click only if a handler is attached. KeyBinding text defaults to
 * null.
 */
using System;
using Xamarin.Forms;


namespace MilaBex.Studio.ContextMenu.View
{
    internal sealed class MenuButton : MenuItem
    {
        public event Action Click;

        public string KeyBinding
        {
            get => (string) GetValue(KeyBindingProperty);
            set { SetValue(KeyBindingProperty, value); }
        }

        internal void OnClick()
        {
            Click?.Invoke();
        }

        public static readonly BindableProperty KeyBindingProperty = BindableProperty.Create(
            "KeyBinding",
            typeof(string),
            typeof(MenuButton),
            null
        );
    }
}
