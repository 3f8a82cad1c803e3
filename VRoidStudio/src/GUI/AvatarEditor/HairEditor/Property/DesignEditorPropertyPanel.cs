/*
 * A sealed panel for hair design editor parameters, built on HairPropertyPanelBase; its
 * constructor only calls InitializeComponent and it adds no other members.
 */
using MilaBex.Studio;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using VRoidStudio.GUI.UserControls;
using VRoidStudio.HairEditor.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    sealed partial class DesignEditorPropertyPanel : HairPropertyPanelBase
    {
        public DesignEditorPropertyPanel()
        {
            this.InitializeComponent();
        }
    }
}
