/*
 * Empty bindable type with no properties or data of its own.
 */
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls
{
  internal sealed class MenuSeperator : BindableObject
  {
  }
}
