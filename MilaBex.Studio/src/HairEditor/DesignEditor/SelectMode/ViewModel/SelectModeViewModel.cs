/*
 * Drives the design editor's select mode. It keeps at most one hair guide view model, for the
 * group of the selected tree node, and sends the matching hair selection to the engine. It also
 * keeps PickableHairs in step with every strand of the hair editor's current transferable. Engine
 * content updates and transferable-id changes refresh these lists; the listeners are registered
 * only after the first fill. CreateProperty maps the four hair group and strand node kinds to
 * their property panels.
 */
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio;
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
using CyveZo.Editing.Query;
using MilaBex.UI.Util;

namespace MilaBex.Studio.HairEditor.DesignEditor.SelectMode.ViewModel
{
    internal sealed class SelectModeViewModel : ModeViewModelBase, ITransferableContentUpdatedEventListener,
        HairEditor.Model.IHairTransferableIdUpdatedEventListener
    {
        public override ReadOnlyObservableCollection<HairGuideViewModel> HairGuides => _readOnlyHairGuides;
        public override ReadOnlyObservableCollection<EditableHairStrandViewModel> EditableHairStrands => _readOnlyEditableHairStrands;

        /// <summary>
        /// Holds zero or one guide, because UpdateHairGuides supplies at most the single selected
        /// node.
        /// </summary>
        private readonly ObservableCollection<HairGuideViewModel> _hairGuides = new ObservableCollection<HairGuideViewModel>();
        private readonly ObservableCollection<EditableHairStrandViewModel> _editableHairStrands = new ObservableCollection<EditableHairStrandViewModel>();

        private readonly DesignEditor.ViewModel _designEditor;
        private readonly GlobalBus _globalBus;
        private readonly HairEditor.Model _hairEditor;
        private readonly Engine.Model _engine;
        private readonly Engine.ViewModel _engineViewModel;
        private readonly CurrentFileViewModel _currentFileViewModel;
        private readonly ReadOnlyObservableCollection<HairGuideViewModel> _readOnlyHairGuides;
        private readonly ReadOnlyObservableCollection<EditableHairStrandViewModel> _readOnlyEditableHairStrands;

        internal SelectModeViewModel(DesignEditor.ViewModel designEditor, GlobalBus globalBus, CurrentFileViewModel currentFileViewModel,
            HairEditor.Model hairEditor,
            Engine.Model engine, Engine.ViewModel engineViewModel, NodeViewModel<DesignEditor.ViewModel> selectedItem)
            : base(designEditor.Resources)
        {
            _designEditor = designEditor;
            _globalBus = globalBus;
            _currentFileViewModel = currentFileViewModel;
            _hairEditor = hairEditor;
            _engine = engine;
            _engineViewModel = engineViewModel;
            _readOnlyHairGuides = new ReadOnlyObservableCollection<HairGuideViewModel>(_hairGuides);
            _readOnlyEditableHairStrands = new ReadOnlyObservableCollection<EditableHairStrandViewModel>(_editableHairStrands);

            // Builds the initial state from the selection passed in before any listener is
            // attached.
            UpdateHairGuides(selectedItem);
            UpdatePickableHairStrands();

            // Registered last, so no update callback can arrive before both lists have been
            // filled.
            _engine.AddTransferableContentUpdatedEventListener(this);
            _hairEditor.AddHairTransferableIdUpdatedEventListener(this);
        }

        internal override void OnSelectedItemChanged(NodeViewModel<DesignEditor.ViewModel> value)
        {
            UpdateHairGuides(value);
        }

        public override PropertyViewModelBase CreateProperty(NodeViewModel<DesignEditor.ViewModel> value)
        {
            // Each node kind gets its own property view model built from its path; any other node,
            // including null, gets no property panel.
            switch (value)
            {
                case ProceduralHairGroupNodeViewModel node:
                    return new ProceduralHairGroupPropertyViewModel(Resources, _globalBus, _currentFileViewModel, _designEditor, _hairEditor, _engine, _engineViewModel, node.proceduralHairGroupPath);

                case ProceduralHairStrandNodeViewModel node:
                    return new ProceduralHairStrandPropertyViewModel(Resources, _globalBus, _currentFileViewModel, _designEditor, _hairEditor, _engine, _engineViewModel, node.proceduralHairStrandPath);

                case BrushHairGroupNodeViewModel node:
                    return new Property.ViewModel.BrushHairGroupPropertyViewModel(Resources, _globalBus, _currentFileViewModel, _designEditor, _hairEditor, _engine, _engineViewModel, node.brushHairGroupPath);

                case BrushHairStrandNodeViewModel node:
                    return new BrushHairStrandPropertyViewModel(Resources, _globalBus, _currentFileViewModel, _designEditor, _hairEditor, _engine, _engineViewModel, node.brushHairStrandPath);

                default:
                    return null;
            }
        }

        public void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs)
        {
            // Updates for any transferable other than the hair editor's current one are ignored.
            if (transferableId != _hairEditor.TransferableId)
            {
                return;
            }

            // Only these four content types refresh the pickable strands; every other type, such
            // as HairGuide, is ignored here.
            switch (type)
            {
                case TransferableContentType.Anything:
                case TransferableContentType.HairGroupChildren:
                case TransferableContentType.HairStrand:
                case TransferableContentType.NoContent:
                    UpdatePickableHairStrands();
                    break;
            
            }
        }

        public void OnHairTransferableIdUpdated()
        {
            // A new transferable drops the selection: passing null empties the guides and clears
            // the engine's selected hairs, and then the pickable strands are rebuilt for the new
            // id.
            UpdateHairGuides(null);
            UpdatePickableHairStrands();
        }

        private void UpdateHairGuides(NodeViewModel<DesignEditor.ViewModel> selectedItem)
        {
            // The engine's bone-group override color is cleared on every selection update, before
            // the guide is rebuilt.
            _engine.ClearBoneGroupOverrideColor();
            // The source is the selected node alone, or empty when it is null. Because the
            // comparer works by group path, moving from a strand to its parent group keeps the
            // existing guide instead of creating a new one.
            _hairGuides.Apply(new[] {selectedItem}.Where(x => x != null), HairGuideViewModelComparer, HairGuideViewModelCreator);

            switch (selectedItem)
            {
                case HairGroupNodeViewModel node:
                    // For a group, every child that is a HairStrandNodeViewModel is selected;
                    // other children are skipped.
                    _engine.SetSelectedHairs(node.Children
                        .Select(strand => (strand as HairStrandNodeViewModel)?.HairStrandPath)
                        .Where(path => path != null));
                    break;

                case HairStrandNodeViewModel node:
                    _engine.SetSelectedHairs(new[] {node.HairStrandPath});
                    break;

                default:
                    // Null or any other node type clears the engine's hair selection.
                    _engine.ClearSelectedHairs();
                    break;
            }
        }

        /// <summary>
        /// A group node matches by its own path, a strand node by its strand's group path, and any
        /// other node never matches.
        /// </summary>
        private static bool HairGuideViewModelComparer(HairGuideViewModel lht, NodeViewModel<DesignEditor.ViewModel> rht)
        {
            switch (rht)
            {
                case HairGroupNodeViewModel node:
                    return Equals(lht.HairGroupPath, node.HairGroupPath);

                case HairStrandNodeViewModel node:
                    return Equals(lht.HairGroupPath, node.HairStrandPath.HairGroupPath);
            }

            return false;
        }

        private HairGuideViewModel HairGuideViewModelCreator(NodeViewModel<DesignEditor.ViewModel> nodeViewModel)
        {
            switch (nodeViewModel)
            {
                case HairGroupNodeViewModel node:
                    return new SelectHairGuideViewModel(_designEditor, _globalBus.Common3D, _engine, node.HairGroupPath);

                case HairStrandNodeViewModel node:
                    return new SelectHairGuideViewModel(_designEditor, _globalBus.Common3D, _engine, node.HairStrandPath.HairGroupPath);
            }
            // Node types other than group or strand throw NotImplementedException.
            throw new System.NotImplementedException();
        }

        private void UpdatePickableHairStrands()
        {
            // With no current transferable there is nothing to query, so the pickable hairs are
            // cleared, a warning is logged, and the method returns.
            if (_hairEditor.TransferableId == null)
            {
                PickableHairs.Clear();
                UnityEngine.Debug.LogWarning("Selected TransferableId is null");
                return;
            }

            // PickableHairs is brought in line with every strand the engine returns for the
            // current transferable, and the factory builds a PickableHairViewModel for each value
            // s it needs.
            ObservableDictionaryUtil.Apply(PickableHairs, _engine.Context.ExecuteSyncQuery(
                new GetAllHairStrandsQuery(_hairEditor.TransferableId)),
                s => new PickableHairViewModel(Resources, _engine, s, _designEditor));
        }
    }
}
