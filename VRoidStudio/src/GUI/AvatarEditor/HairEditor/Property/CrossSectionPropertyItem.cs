/*
 * Sealed Mux.Markup RectTransform whose constructor sets up its contents by calling
 * InitializeComponent.
 */
using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property {
    public sealed partial class CrossSectionPropertyItem : RectTransform {
        public CrossSectionPropertyItem() {
            InitializeComponent();
        }
    }
}
