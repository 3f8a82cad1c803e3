/*
 * Abstract base for a design editor mode. Subclasses supply the hair guide and editable strand
 * collections, build a property panel for a selected tree node and react to selection changes. The
 * base derives the guide colliders and holds the map of pickable hairs. Construction is limited to
 * this assembly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Collections;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.UI;
using CyveZo.Common.SpecificTypes;

namespace MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel
{
    public abstract class ModeViewModelBase : ViewModelBase
    {
        public abstract ReadOnlyObservableCollection<HairGuideViewModel> HairGuides { get; }
        public abstract ReadOnlyObservableCollection<EditableHairStrandViewModel> EditableHairStrands { get; }

        /// <summary>
        /// Evaluated lazily on each enumeration, and guides whose collider is null are skipped.
        /// </summary>
        public IEnumerable<Collider> HairGuideColliders => HairGuides.Select(g => g.Collider).Where(c => c != null);

        /// <summary>
        /// Keyed by strand path, with one pickable hair view model per path.
        /// </summary>
        public ObservableDictionary<IHairStrandPath, PickableHairViewModelBase> PickableHairs { get; } = new ObservableDictionary<IHairStrandPath, PickableHairViewModelBase>();

        public abstract PropertyViewModelBase CreateProperty(NodeViewModel<DesignEditor.ViewModel> value);

        internal abstract void OnSelectedItemChanged(NodeViewModel<DesignEditor.ViewModel> value);

        internal ModeViewModelBase(BindableResources resources) : base(resources)
        {
        }
    }
}
