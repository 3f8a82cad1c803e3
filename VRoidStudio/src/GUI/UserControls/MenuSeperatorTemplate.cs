/*
 * Draws a one-unit-high strip in the track border colour by pairing an Image with a LayoutElement
 * whose preferred height is 1.
 */
using MilaBex.UI.View;
using Mux.Markup;

namespace VRoidStudio.GUI.UserControls
{
  internal sealed class MenuSeperatorTemplate : RectTransform
  {
    public MenuSeperatorTemplate()
    {
      this.Add(
        new MilaBex.UI.View.Image
        {
          Color = Style.TrackBdColor,
        }
      );
      this.Add(
        new LayoutElement
        {
          PreferredHeight = 1.0f,
        }
      );
    }
  }
}
