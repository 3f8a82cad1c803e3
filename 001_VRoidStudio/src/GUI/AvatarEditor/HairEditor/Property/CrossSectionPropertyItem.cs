using Mux.Markup;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property {
    internal sealed partial class CrossSectionPropertyItem : RectTransform {
        public CrossSectionPropertyItem() {
            InitializeComponent();
        }
    }
}
