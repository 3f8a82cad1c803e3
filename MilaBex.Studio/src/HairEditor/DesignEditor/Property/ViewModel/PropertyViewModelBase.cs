/*
 * A base for design-editor property panels. Subclasses supply their groups, and a shared suffix
 * dictionary is announced again on each language change.
 */
using System.Collections.Generic;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel
{
    /// <summary>
    /// It has the same name as the sub-editor base it extends, so that base is written fully
    /// qualified.
    /// </summary>
    public abstract class PropertyViewModelBase : SubEditor.ViewModel.PropertyViewModelBase
    {
        public abstract IEnumerable<GroupViewModel> Groups { get; }

        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.HairEditor.HairPropertyViewModelBase");

        protected PropertyViewModelBase(BindableResources resources) : base(resources)
        {
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(Dictionary));
        }
    }
}
