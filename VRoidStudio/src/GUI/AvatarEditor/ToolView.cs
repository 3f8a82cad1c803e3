/*
 * Builds a rounded GrayWhite panel that lays its children out in one row and shrinks or grows to
 * fit them.
 */
using VRoidStudio.GUI.UserControls;
using Mux.Markup;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor
{
    internal class ToolView : RectTransform
    {
        public ToolView()
        {
            var background = new VRoidStudio.GUI.UserControls.CornerRadius()
            {
                TopLeft = 8f,
                TopRight = 8f,
                BottomRight = 8f,
                BottomLeft = 8f,
            };
            background.SetBinding(
                Graphic<VRoidStudioCornerRadius>.ColorProperty,
                ViewModelBase.CreateColorBinding("GrayWhite"));
            Add(background);
            // The fitter sizes the panel from the layout group's preferred size. Three 32-by-32
            // tools give a width of 3×32 + 2×2 spacing + 4+4 padding = 108, and a height of 32 +
            // 4+4 = 40.
            Add(new ContentSizeFitter
            {
                VerticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize,
                HorizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize,
            });
            Add(new HorizontalLayoutGroup
            {
                ChildForceExpandWidth = false,
                ChildForceExpandHeight = false,
                PaddingLeft = 4,
                PaddingTop = 4,
                PaddingRight = 4,
                PaddingBottom = 4,
                Spacing = 2,
            });
        }
    }
}
