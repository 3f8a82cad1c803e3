using MilaBex.Studio.HairBoneEditorScreen;
using MilaBex.UI;

namespace VRoidStudio.GUI.AvatarEditor.AccessoryEditor
{
    sealed partial class AccessoryBoneEditorPanel
        : Panel
    {
        public AccessoryBoneEditorPanel()
        {
            this.InitializeComponent();
            PlaceViewInCenterPanel<AccessoryBoneEditorViewPanel>();
        }

        void CreateHairBoneGroup()
        {
            ((MilaBex.Studio.AccessoryBoneEditorScreen.ViewModel)BindingContext).BoneEditor.CreateHairBoneGroup();
        }
    }
}
