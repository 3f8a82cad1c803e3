/*
 * A vertical column of buttons pinned near the top-left of its parent. It is placed 15 units from
 * the left edge and 60 down from the top, with its pivot on its own top-left corner. It sizes
 * itself to its children's preferred size with 4 units of padding and 8 of spacing.
 */
namespace VRoidStudio.GUI.AvatarEditor {
    using Mux.Markup;

    internal class GizmoView : RectTransform {
        public GizmoView() {
            // Shrinks this rectangle to the layout group's preferred size, so the column grows
            // with its children instead of stretching.
            this.Add(new ContentSizeFitter {
                HorizontalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize,
                VerticalFit = UnityEngine.UI.ContentSizeFitter.FitMode.PreferredSize,
            });
            this.Add(new VerticalLayoutGroup {
                ChildForceExpandWidth = false,
                ChildForceExpandHeight = false,
                PaddingLeft = 4,
                PaddingTop = 4,
                PaddingRight = 4,
                PaddingBottom = 4,
                Spacing = 8
            });
            this.X = new Sized {
                Anchor = 0,
                Pivot = 0,
                AnchoredPosition = 15
            };
            this.Y = new Sized {
                Anchor = 1,
                Pivot = 1,
                AnchoredPosition = -60
            };
        }
    }
}
