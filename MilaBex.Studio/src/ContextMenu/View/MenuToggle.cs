/*
 * A context-menu item with an on/off state, kept in a bindable IsOn property that defaults to
 * false and binds two-way by default.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.ContextMenu.View
{
    sealed class MenuToggle : MenuItem
    {
        public bool IsOn
        {
            get => (bool) GetValue(IsOnProperty);
            set => SetValue(IsOnProperty, value);
        }

        public static readonly BindableProperty IsOnProperty = BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(MenuToggle), false, BindingMode.TwoWay);
    }
}
