/*
 * Draws a menu separator as a fixed opaque-colour Image inside a layout element that asks for a
 * height of one unit.
 */
using MilaBex.UI.View;


namespace MilaBex.Studio.ContextMenu.View
{
    internal sealed class MenuSeparatorTemplate : Mux.Markup.RectTransform
    {
        public MenuSeparatorTemplate()
        {
            var image = new Image();
            image.Color = new UnityEngine.Color32(0x2e, 0x34, 0x38, 0xff);

            Add(image);


            var layoutElement = new Mux.Markup.LayoutElement();
            // Only the preferred height is set, giving a one-unit line between entries.
            layoutElement.PreferredHeight = 1.0f;

            Add(layoutElement);
        }
    }
}
