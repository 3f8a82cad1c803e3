/*
 * Defines the abstract base for hair sub-editors. Subclasses supply the hair guides, pickable
 * hairs, editable strands and skeleton view model. The base holds one optional property view
 * model, which it presents to bindings as a sequence of zero or one elements. A concrete, empty
 * property view model is also declared here.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.ContextMenu;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using MilaBex.Studio.HairEditor.Skeleton.ViewModel;
using MilaBex.UI;
using CyveZo;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.SubEditor.ViewModel
{
    // AllHair/AllHair or Hair/Dac の違いを吸収するアブストラクションレイヤ
    public abstract class SubEditorViewModelBase : FeatureViewModelBase
    {
        public abstract ReadOnlyObservableCollection<HairGuideViewModel> HairGuides { get; }
        public abstract ReadOnlyObservableCollection<PickableHairViewModelBase> PickableHairs { get; }
        public abstract ReadOnlyObservableCollection<EditableHairStrandViewModel> EditableHairStrands { get; }
        public abstract SkeletonViewModel Skeleton { get; }

        private PropertyViewModelBase _property;

        protected PropertyViewModelBase Property
        {
            get => _property;
            set
            {
                _property = value;
                OnPropertyChanged();
                // _Properties is derived from Property, so it must be re-announced whenever
                // Property changes, or bound lists keep showing the old entry.
                OnPropertyChanged(nameof(_Properties));
            }
        }

        /// <summary>
        /// A new array is built on each read; when Property is null the sequence is empty,
        /// otherwise it holds exactly that one item.
        /// </summary>
        public IEnumerable<PropertyViewModelBase> _Properties => new[] { Property }.Where(x => x != null);

        public SubEditorViewModelBase(BindableResources resources, GlobalBus globalBus) : base(resources, globalBus)
        {
        }
    }
    public sealed class DummyPropertyViewModel : PropertyViewModelBase
    {
        public DummyPropertyViewModel(BindableResources resources) : base(resources)
        {
        }
    }
}
