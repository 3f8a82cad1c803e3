/*
 * Menu entry model that adds a key-binding label and a Click event. The template raises Click
 * through OnClick, which does nothing when no handler is attached.
 */
using System;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
  internal sealed class MenuButton : MenuItem
  {
    public static readonly BindableProperty KeyBindingProperty =
      BindableProperty.Create(nameof(KeyBinding), typeof(string), typeof(MenuButton), null, BindingMode.OneWay);

    public string KeyBinding
    {
      get { return (string) GetValue(KeyBindingProperty); }
      set { SetValue(KeyBindingProperty, value); }
    }

    public event Action Click;

    internal void OnClick()
    {
      Click?.Invoke();
    }
  }

}
