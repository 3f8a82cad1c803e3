/*
 * View for a MenuToggle that uses the same binding scheme as the button template. The element's
 * BindingContext is cast to MenuToggle, and MenuItemBindingContext is passed to that toggle as its
 * inherited binding context whenever either one changes.
 */
using Mux.Markup;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
  public sealed partial class MenuToggleTemplate : RectTransform
  {
    public static readonly BindableProperty MenuItemBindingContextProperty =
      BindableProperty.Create(
        nameof(MenuItemBindingContext),
        typeof(object),
        typeof(MenuToggleTemplate),
        null,
        BindingMode.OneWay,
        propertyChanged: OnMenuItemBindingContextChanged
      );

    public object MenuItemBindingContext
    {
      get { return GetValue(MenuItemBindingContextProperty); }
      set { SetValue(MenuItemBindingContextProperty, value); }
    }

    public MenuToggleTemplate()
    {
      InitializeComponent();
    }

    private static void OnMenuItemBindingContextChanged(
      BindableObject sender, object oldValue, object newValue
    )
    {
      // Ignored until a toggle is bound; the override below then applies the stored value.
      if (sender.BindingContext != null)
        SetInheritedBindingContext((MenuToggle) sender.BindingContext, newValue);
    }

    protected override void OnBindingContextChanged()
    {
      base.OnBindingContextChanged();
      SetInheritedBindingContext((MenuToggle) BindingContext, MenuItemBindingContext);
    }
  }
}
