/*
 * Drives the control-point editing mode of the hair design editor from the current tree selection.
 * Each selection change, and each change of the edited transferable id, rebuilds three things in
 * order. First come the hair guide list, which holds at most one disabled guide for the selected
 * group or the strand's parent group, and the engine's selected hairs. Then come the pickable
 * strands of the whole transferable, and last the editable strand list, which has an entry only
 * when a brush strand is selected. Content updates from the engine refresh only the pickable
 * strands, and the constructor registers the instance as a listener on the engine and the hair
 * editor model.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel;
using MilaBex.Studio.HairEditor.PickableHair.ViewModel;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using MilaBex.Studio.Util;
using CyveZo.Common.SpecificTypes;
using CyveZo.Editing;
using static CyveZo.Editing.Context;
using CyveZo.Editing.Query;
using CyveZo.Protobuf;
using MilaBex.UI;
using MilaBex.UI.Util;

namespace MilaBex.Studio.HairEditor.DesignEditor.ControlPointMode.ViewModel
{
    internal sealed class ControlPointModeViewModel : ModeViewModelBase,
        ITransferableContentUpdatedEventListener, Model.IHairTransferableIdUpdatedEventListener
    {
        private readonly DesignEditor.ViewModel _designEditor;
        private readonly GlobalBus _globalBus;
        private readonly CurrentFileViewModel _currentFileViewModel;
        private readonly Engine.Model _engine;
        private readonly Engine.ViewModel _engineViewModel;
        private readonly Model _hairEditor;
        private readonly ReadOnlyObservableCollection<HairGuideViewModel> _readOnlyHairGuides;
        private readonly ReadOnlyObservableCollection<EditableHairStrandViewModel> _readOnlyEditableHairStrands;
        /// <summary>
        /// Path of the current selection: a group path, a strand path or null. UpdateHairGuides
        /// writes it and UpdateEditableHairStrands reads it, so the guides update has to run first.
        /// </summary>
        private object? _selectedItemPath;

        public override ReadOnlyObservableCollection<HairGuideViewModel> HairGuides => _readOnlyHairGuides;

        public override ReadOnlyObservableCollection<EditableHairStrandViewModel> EditableHairStrands =>
            _readOnlyEditableHairStrands;

        private readonly ObservableCollection<HairGuideViewModel> _hairGuides = new();
        private readonly ObservableCollection<EditableHairStrandViewModel> _editableHairStrands = new();

        internal ControlPointModeViewModel(
            BindableResources resources,
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            DesignEditor.ViewModel designEditor,
            Engine.Model engine,
            Engine.ViewModel engineViewModel,
            Model hairEditor,
            NodeViewModel<DesignEditor.ViewModel>? selectedItem
        ) : base(resources)
        {
            _designEditor = designEditor;
            _globalBus = globalBus;
            _currentFileViewModel = currentFileViewModel;
            _engine = engine;
            _engineViewModel = engineViewModel;
            _hairEditor = hairEditor;
            _readOnlyHairGuides = new ReadOnlyObservableCollection<HairGuideViewModel>(_hairGuides);
            _readOnlyEditableHairStrands = new ReadOnlyObservableCollection<EditableHairStrandViewModel>(_editableHairStrands);
            
            // Same sequence as OnSelectedItemChanged, applied to the initial selection; the
            // listeners are registered only after the lists are filled.
            UpdateHairGuides(selectedItem);
            UpdatePickableHairStrands();
            UpdateEditableHairStrands();
            
            _engine.AddTransferableContentUpdatedEventListener(this);
            _hairEditor.AddHairTransferableIdUpdatedEventListener(this);
        }
        
        internal override void OnSelectedItemChanged(NodeViewModel<DesignEditor.ViewModel>? value)
        {
            UpdateHairGuides(value);
            UpdatePickableHairStrands();
            UpdateEditableHairStrands();
        }

        public override PropertyViewModelBase? CreateProperty(NodeViewModel<DesignEditor.ViewModel> value)
        {
            // Only procedural hair group nodes get a property panel in this mode; any other node
            // yields null.
            if (value is ProceduralHairGroupNodeViewModel g)
                return new ProceduralHairGroupPropertyViewModel(
                    Resources,
                    _globalBus,
                    _currentFileViewModel,
                    _designEditor,
                    _hairEditor,
                    _engine,
                    _engineViewModel,
                    g.proceduralHairGroupPath
                );

            return null;
        }
        
        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Updates for other transferables are ignored. For the edited one, only the four
            // listed content types refresh the pickable strands, and guides and editable strands
            // are left untouched.
            if (transferableId != _hairEditor.TransferableId) return;

            switch (type)
            {
                case TransferableContentType.Anything:
                case TransferableContentType.HairGroupChildren:
                case TransferableContentType.HairStrand:
                case TransferableContentType.NoContent:
                {
                    UpdatePickableHairStrands();
                    break;
                }
            }
        }
        
        public void OnHairTransferableIdUpdated()
        {
            // A new transferable id invalidates the old selection, so everything is rebuilt as if
            // nothing were selected: the guide list empties, the engine selection is cleared and
            // the editable strands are removed.
            UpdateHairGuides(null);
            UpdatePickableHairStrands();
            UpdateEditableHairStrands();
        }

        private void UpdateHairGuides(NodeViewModel<DesignEditor.ViewModel>? selectedItem)
        {
            _engine.ClearBoneGroupOverrideColor();
            // The selection becomes a zero- or one-item source. Apply matches it against the
            // existing guides with HairGuideViewModelComparer and builds missing ones with
            // HairGuideViewModelCreator.
            _hairGuides.Apply(new[] { selectedItem }.Where(x => x != null), HairGuideViewModelComparer, HairGuideViewModelCreator);

            switch (selectedItem)
            {
                case HairGroupNodeViewModel g:
                {
                    // Selects every strand child of the group; children that are not strand nodes
                    // map to null and are filtered out, and the ! only silences the nullable
                    // warning.
                    _engine.SetSelectedHairs(g.Children
                        .Select(strand => (strand as HairStrandNodeViewModel)?.HairStrandPath)
                        .Where(path => path != null)!);
                    _selectedItemPath = g.HairGroupPath;
                    break;
                }
                case HairStrandNodeViewModel s:
                    _engine.SetSelectedHairs(new[] { s.HairStrandPath });
                    _selectedItemPath = s.HairStrandPath;
                    break;
                default:
                    _engine.ClearSelectedHairs();
                    _selectedItemPath = null;
                    break;
            }
        }

        /// <summary>
        /// A guide matches a group node with the same path, and also a strand node whose parent
        /// group has that path, so a group and one of its strands compare equal. Other node types
        /// never match.
        /// </summary>
        private static bool HairGuideViewModelComparer(HairGuideViewModel lht, NodeViewModel<DesignEditor.ViewModel> rht)
        {
            switch (rht)
            {
                case HairGroupNodeViewModel g:
                    return Equals(lht.HairGroupPath, g.HairGroupPath);
                case HairStrandNodeViewModel s:
                    return Equals(lht.HairGroupPath, s.HairStrandPath.HairGroupPath);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Both group and strand selections get a DisabledHairGuideViewModel for the relevant
        /// group; any other node type throws ArgumentOutOfRangeException.
        /// </summary>
        private HairGuideViewModel HairGuideViewModelCreator(NodeViewModel<DesignEditor.ViewModel> nodeViewModel)
        {
            switch (nodeViewModel)
            {
                case HairGroupNodeViewModel g:
                {
                    return new DisabledHairGuideViewModel(_designEditor, _globalBus.Common3D, _engine, g.HairGroupPath);
                }
                case HairStrandNodeViewModel s:
                {
                    return new DisabledHairGuideViewModel(_designEditor, _globalBus.Common3D, _engine, s.HairStrandPath.HairGroupPath);
                }
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(nodeViewModel));
            }
        }

        private void UpdatePickableHairStrands()
        {
            // With no transferable there is nothing to query, so the pickable set is emptied and a
            // warning is logged instead of running the query with null.
            if (_hairEditor.TransferableId == null)
            {
                PickableHairs.Clear();
                UnityEngine.Debug.LogWarning("Selected TransferableId is null");
                return;
            }

            var hairs = _engine.Context.ExecuteSyncQuery(new GetAllHairStrandsQuery(_hairEditor.TransferableId));
            // Synchronises PickableHairs with all strands of the transferable, creating one
            // PickableHairViewModel per strand through the given factory.
            ObservableDictionaryUtil.Apply
            (
                PickableHairs, hairs,
                s => new PickableHairViewModel(Resources, _engine, s, _designEditor)
            );
        }

        /// <summary>
        /// Empties the editable list and the engine's hair selection but leaves _selectedItemPath
        /// unchanged. The next UpdateEditableHairStrands call therefore recreates the entry if a
        /// brush strand is still selected.
        /// </summary>
        public void ClearEditableHairStrands()
        {
            _editableHairStrands.Clear();
            _engine.ClearSelectedHairs();
        }

        private void UpdateEditableHairStrands()
        {
            // Only brush strands are editable here: a group path, another strand path type or null
            // leaves the list empty after the clear.
            var brushHairStrandPath = _selectedItemPath as BrushHairStrandPath;

            _editableHairStrands.Clear();
            if (brushHairStrandPath == null) return;
            
            _editableHairStrands.Add
            (
                new EditableHairStrandViewModel
                (
                    _designEditor, _globalBus.Common3D, _engine, this, brushHairStrandPath
                )
            );
        }
    }
}
