using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    sealed partial class HairDesignEditorPanel : Panel {
        /// <summary>
        /// Layout comes from the markup loaded here.
        /// </summary>
        public HairDesignEditorPanel() {
            InitializeComponent();
            PlaceViewInCenterPanel<HairDesignEditorViewPanel>();
        }
    }
}
