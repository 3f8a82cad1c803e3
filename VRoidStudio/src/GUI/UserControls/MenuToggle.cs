/*
 * Menu entry with an on/off state, starting false. IsOn binds two-way, so a change made in the
 * view writes back to the bound source.
 */
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
  internal sealed class MenuToggle : MenuItem
  {
    public static readonly BindableProperty IsOnProperty =
      BindableProperty.Create(nameof(IsOn), typeof(bool), typeof(MenuToggle), false, BindingMode.TwoWay);

    public bool IsOn
    {
      get { return (bool) GetValue(IsOnProperty); }
      set { SetValue(IsOnProperty, value); }
    }
  }

}
