/*
 * Hair bone editor view panel whose layout InitializeComponent builds from its markup.
 */
using Mux.Markup;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor {
    sealed partial class HairBoneEditorViewPanel : RectTransform {
        public HairBoneEditorViewPanel() {
            InitializeComponent();
        }
    }
}
