/*
 * Unity UI view for a MenuButton. The element's own BindingContext is cast to MenuButton, and
 * MenuItemBindingContext is handed to that button as its inherited binding context, so the
 * button's bindings resolve against the surrounding data. A click first resets the event system's
 * selection to its first selected object, then raises the button's Click.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
  public sealed partial class MenuButtonTemplate : RectTransform
  {
    public static readonly BindableProperty MenuItemBindingContextProperty =
      BindableProperty.Create(
        nameof(MenuItemBindingContext),
        typeof(object),
        typeof(MenuButtonTemplate),
        null,
        BindingMode.OneWay,
        propertyChanged: OnMenuItemBindingContextChanged
      );

    public object MenuItemBindingContext
    {
      get { return GetValue(MenuItemBindingContextProperty); }
      set { SetValue(MenuItemBindingContextProperty, value); }
    }

    public MenuButtonTemplate()
    {
      InitializeComponent();
    }

    private static void OnMenuItemBindingContextChanged(
      BindableObject sender, object oldValue, object newValue
    )
    {
      // Skipped while no button is bound; OnBindingContextChanged applies the current value once
      // one arrives.
      if (sender.BindingContext != null)
        SetInheritedBindingContext((MenuButton) sender.BindingContext, newValue);
    }

    protected override void OnBindingContextChanged()
    {
      base.OnBindingContextChanged();
      SetInheritedBindingContext((MenuButton) BindingContext, MenuItemBindingContext);
    }

    private void OnClick()
    {
      var eventSystem = UnityEngine.EventSystems.EventSystem.current;
      eventSystem.SetSelectedGameObject(eventSystem.firstSelectedGameObject);
      ((MenuButton) BindingContext).OnClick();
    }
  }
}
