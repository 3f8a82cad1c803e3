/*
 * Keeps brush mode in step with the tree selection. The constructor loads brush defaults into one
 * BrushParameterModel and then calls UpdateWithSelectedItem, which also runs on each selection
 * change. That method clears the engine's hair selection and bone-group override colours, then
 * rebuilds the guide list with at most one BrushHairGuideViewModel. CreateProperty reloads the
 * same parameter model and wraps it in a BrushParameterViewModel. The guide holds that same
 * instance, so whatever CreateProperty loads last is what the next stroke uses.
 */
using System.Collections.ObjectModel;
using MilaBex.Studio.Engine;
using MilaBex.Studio.HairEditor.DesignEditor.BrushMode.Model;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.Studio.HairEditor.Tree;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.HairEditor.DesignEditor.BrushMode.ViewModel
{
    /// <summary>
    /// Mode view model for brush painting. It shows a brush guide for the selected brush group, or
    /// for the group that owns the selected brush strand.
    /// </summary>
    internal sealed class BrushModeViewModel : ModeViewModelBase
    {
        private readonly GlobalBus _globalBus;
        private readonly CurrentFileViewModel _currentFileViewModel;
        private readonly Engine.Model _engine;
        private readonly HairEditor.Model _hairEditor;
        /// <summary>
        /// Both read-only wrappers are built once, in the constructor, over the private lists. They
        /// show the lists' later Clear and Add calls, so bindings never need a new collection.
        /// </summary>
        private readonly ReadOnlyObservableCollection<HairGuideViewModel> _readOnlyHairGuides;
        private readonly ReadOnlyObservableCollection<EditableHairStrandViewModel> _readOnlyEditableHairStrands;

        private readonly DesignEditor.ViewModel _designEditor;
        
        public override ReadOnlyObservableCollection<HairGuideViewModel> HairGuides => _readOnlyHairGuides;

        public override ReadOnlyObservableCollection<EditableHairStrandViewModel> EditableHairStrands =>
            _readOnlyEditableHairStrands;

        private readonly ObservableCollection<HairGuideViewModel> _hairGuides = new();
        private readonly ObservableCollection<EditableHairStrandViewModel> _editableHairStrands = new();
        
        internal BrushModeViewModel(
            DesignEditor.ViewModel designEditor, 
            GlobalBus globalBus,
            CurrentFileViewModel currentFileViewModel,
            HairEditor.Model hairEditor,
            Engine.Model engine, 
            NodeViewModel<DesignEditor.ViewModel>? selectedItem) : base(designEditor.Resources)
        {
            _designEditor = designEditor;
            _globalBus = globalBus;
            _currentFileViewModel = currentFileViewModel;
            _engine = engine;
            _hairEditor = hairEditor;
            _readOnlyHairGuides = new ReadOnlyObservableCollection<HairGuideViewModel>(_hairGuides);
            _readOnlyEditableHairStrands = new ReadOnlyObservableCollection<EditableHairStrandViewModel>(_editableHairStrands);

            // One parameter model is shared by the guides and the property panels. Edits in the
            // panel therefore shape the next stroke.
            _brushParameter = new BrushParameterModel();
            
            // The same default set, built with a null argument, is loaded again each time a group
            // node gets a property panel.
            var parameterSet = HairDefaultUtil.BrushHairParameterSet(null);
            // A null strand path is passed, so the loaded values belong to no existing strand.
            _brushParameter.CopyFrom(_engine, null, parameterSet);

            // This call must come after _brushParameter is assigned. The guide constructor takes
            // that field, and an earlier call would hand the guide a null parameter model.
            UpdateWithSelectedItem(selectedItem);
        }
        
        internal override void OnSelectedItemChanged(NodeViewModel<DesignEditor.ViewModel>? value)
        {
            // Only the guide list is rebuilt here. The property panel comes from CreateProperty,
            // which is where the shared parameters get reloaded.
            UpdateWithSelectedItem(value);
        }

        /// <summary>
        /// Being readonly and assigned once, this one instance is shared by every guide and panel
        /// that this mode creates.
        /// </summary>
        private readonly BrushParameterModel _brushParameter;

        public override PropertyViewModelBase? CreateProperty(NodeViewModel<DesignEditor.ViewModel> value)
        {
            switch (value)
            {
                case BrushHairGroupNodeViewModel g:
                    // Selecting a group resets the shared parameters to the brush defaults, with
                    // no strand path.
                    _brushParameter.CopyFrom(_engine, null, CyveZo.Common.SpecificTypes.HairDefaultUtil.BrushHairParameterSet(null));
                    // The panel gets the group path and the shared model, not a copy.
                    return new BrushParameterViewModel(Resources, _globalBus, _currentFileViewModel, _designEditor, _hairEditor, _engine, g.brushHairGroupPath, _brushParameter);
                case BrushHairStrandNodeViewModel s:
                    // The strand's stored parameter set is read synchronously and passed straight
                    // to CopyFrom.
                    var parameterSet = _engine.Context.ExecuteSyncQuery(new GetBrushHairStrandParameterSetQuery(s.brushHairStrandPath));
                    // Selecting a strand loads that strand's own parameters, so new strokes reuse
                    // its settings.
                    _brushParameter.CopyFrom(_engine, s.brushHairStrandPath, parameterSet);
                    // Parameters come from the strand, but the panel is given the strand's owning
                    // group path.
                    return new BrushParameterViewModel(Resources, _globalBus, _currentFileViewModel, _designEditor, _hairEditor, _engine, s.brushHairStrandPath.HairGroupPath, _brushParameter);
                default:
                    // Other nodes give no panel and leave the shared parameters as they were.
                    return null;
            }
        }
        
        private void UpdateWithSelectedItem(NodeViewModel<DesignEditor.ViewModel>? selectedItem)
        {
            // Both clears run on every selection change, even when the new path then fails
            // validation.
            _engine.ClearSelectedHairs();
            _engine.ClearBoneGroupOverrideColor();

            // The guide list is emptied before validation. A stale or invalid path therefore
            // leaves no guide at all.
            _hairGuides.Clear();
            // A null selection or any other node type matches no case, so the list stays empty.
            switch (selectedItem)
            {
                case BrushHairGroupNodeViewModel brushHairGroupNodeViewModel:
                    // A failed check returns early. The list stays empty and the engine selection
                    // stays cleared.
                    if (_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(brushHairGroupNodeViewModel.brushHairGroupPath)) == false)
                        return;

                    _hairGuides.Add
                    (
                        new BrushHairGuideViewModel
                        (
                            _designEditor,
                            _globalBus.Common3D,
                            _engine,
                            brushHairGroupNodeViewModel.brushHairGroupPath,
                            _brushParameter
                        )
                    );
                    break;
                case BrushHairStrandNodeViewModel brushHairStrandNodeViewModel:
                    if (_engine.Context.ExecuteSyncQuery(new GetIsPathValidQuery(brushHairStrandNodeViewModel.brushHairStrandPath)) == false)
                        return;

                    _hairGuides.Add
                    (
                        new BrushHairGuideViewModel
                        (
                            _designEditor,
                            _globalBus.Common3D,
                            _engine,
                            brushHairStrandNodeViewModel.brushHairStrandPath.HairGroupletPath.HairGroupPath,
                            _brushParameter
                        )
                    );
                    break;
            }
        }
    }
}
