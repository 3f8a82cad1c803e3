using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    internal sealed partial class HairBoneEditorPanel : Panel {
        /// <summary>
        /// Layout comes from the markup loaded here.
        /// </summary>
        public HairBoneEditorPanel() {
            InitializeComponent();
        }
    }
}
