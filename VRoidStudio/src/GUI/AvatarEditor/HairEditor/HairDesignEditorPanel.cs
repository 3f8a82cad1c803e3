using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    sealed partial class HairDesignEditorPanel : Panel {
        /// <summary>
        /// Layout comes from the markup loaded here.
        /// </summary>
        public HairDesignEditorPanel() {
            InitializeComponent();
            // The tools left, the view in the centre and the selected item's properties right, as the photo booth's panel places its own.
            LeftPanel.Add(new HairDesignEditorToolPanel());
            CenterPanel.Add(new HairDesignEditorViewPanel());
            RightPanel.Add(Property.PropertyDataTemplateSelector.PropertyList("DesignEditor._Properties"));
        }
    }
}
