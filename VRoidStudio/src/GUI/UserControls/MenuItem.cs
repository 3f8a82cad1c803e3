/*
 * Shared bindable base for menu entries: a Header string plus the ActiveSelf and Interactable
 * flags, all bound one-way.
 */
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
  /// <summary>
  /// MenuButton and MenuToggle derive from this and inherit all three properties.
  /// </summary>
  internal class MenuItem : BindableObject
  {
    /// <summary>
    /// Both flags default to true, so an entry keeps them set unless a binding supplies false.
    /// </summary>
    public static readonly BindableProperty ActiveSelfProperty =
      BindableProperty.Create(nameof(ActiveSelf), typeof(bool), typeof(MenuItem), true, BindingMode.OneWay);

    public bool ActiveSelf
    {
      get { return (bool) GetValue(ActiveSelfProperty); }
      set { SetValue(ActiveSelfProperty, value); }
    }

    public static readonly BindableProperty HeaderProperty =
      BindableProperty.Create(nameof(Header), typeof(string), typeof(MenuItem), null, BindingMode.OneWay);

    public string Header
    {
      get { return (string) GetValue(HeaderProperty); }
      set { SetValue(HeaderProperty, value); }
    }

    public static readonly BindableProperty InteractableProperty =
      BindableProperty.Create(nameof(Interactable), typeof(bool), typeof(MenuItem), true, BindingMode.OneWay);

    public bool Interactable
    {
      get { return (bool) GetValue(InteractableProperty); }
      set { SetValue(InteractableProperty, value); }
    }
  }

}
