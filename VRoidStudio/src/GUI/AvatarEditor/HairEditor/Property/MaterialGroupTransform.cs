/*
 * Routes the group's create-material and duplicate-material clicks to the first entry of the bound
 * GroupViewModel's ParameterItems, when that entry implements IMaterialParameterViewModel.
 */
using System.Linq;
using Mux.Markup;
using MilaBex.Studio;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel;
using VRoidStudio.HairEditor.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VRoidStudio.GUI.AvatarEditor.HairEditor.Property
{
    sealed partial class MaterialGroupTransform : RectTransform
    {
        public MaterialGroupTransform()
        {
            this.InitializeComponent();
        }

        private void OnClickCreateNewMaterialButton()
        {
            // When ParameterItems is empty or its first entry is another type, the click is
            // quietly ignored; later entries are never checked.
            if(this.GetDataContext<GroupViewModel>().ParameterItems.FirstOrDefault() is IMaterialParameterViewModel vm)
            {
                vm.CreateNewSharedHairMaterial();
            }
        }

        private void OnClickDuplicateMaterialButton()
        {
            if(this.GetDataContext<GroupViewModel>().ParameterItems.FirstOrDefault() is IMaterialParameterViewModel vm)
            {
                vm.DuplicateSharedHairMaterial();
            }
        }
    }
}
