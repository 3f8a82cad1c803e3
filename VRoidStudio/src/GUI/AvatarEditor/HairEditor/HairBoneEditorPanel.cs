using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    public sealed partial class HairBoneEditorPanel : Panel {
        /// <summary>
        /// Layout comes from the markup loaded here.
        /// </summary>
        public HairBoneEditorPanel() {
            InitializeComponent();
            // The tools left, the view in the centre and the selected item's properties right, as the photo booth's panel places its own.
            LeftPanel.Add(new HairBoneEditorToolPanel());
            CenterPanel.Add(new HairBoneEditorViewPanel());
            RightPanel.Add(Property.PropertyDataTemplateSelector.PropertyList("BoneEditor._Properties"));
        }
    }
}
