using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    public sealed partial class HairBoneEditorPanel : Panel {
        /// <summary>
        /// Layout comes from the markup loaded here.
        /// </summary>
        public HairBoneEditorPanel() {
            InitializeComponent();
            PlaceViewInCenterPanel<HairBoneEditorViewPanel>();
        }
    }
}
