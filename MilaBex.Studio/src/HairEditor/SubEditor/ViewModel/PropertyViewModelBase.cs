/*
 * Declares an empty abstract base for property-panel view models; it adds nothing to ViewModelBase
 * beyond forwarding the bindable resources.
 */
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using MilaBex.Studio.HairEditor.Skeleton.ViewModel;
using MilaBex.UI;
using CyveZo;

namespace MilaBex.Studio.HairEditor.SubEditor.ViewModel
{
    public abstract class PropertyViewModelBase : ViewModelBase
    {
        protected PropertyViewModelBase(BindableResources resources) : base(resources)
        {
        }
    }
}
