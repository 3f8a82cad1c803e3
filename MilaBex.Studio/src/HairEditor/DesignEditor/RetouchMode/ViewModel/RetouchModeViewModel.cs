/*
 * The retouch mode of the design editor. On construction and on each selection change, it resets
 * the engine's hair selection and bone-group override color and rebuilds the hair guide list. A
 * hair group node yields one disabled guide, a hair strand node yields one retouch guide, and any
 * other node, or null, leaves the list empty. This mode offers no property panel.
 */
using System.Collections.ObjectModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairGroup.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.HairStrand.ViewModel;
using MilaBex.Studio.HairEditor.DesignEditor.Mode.ViewModel;
using MilaBex.Studio.HairEditor.SubEditor.ViewModel;
using MilaBex.Studio.HairEditor.Tree;

namespace MilaBex.Studio.HairEditor.DesignEditor.RetouchMode.ViewModel
{
    internal sealed class RetouchModeViewModel : ModeViewModelBase
    {
        private readonly Common3DViewModel _common3d;
        private readonly Engine.Model _engine;

        /// <summary>
        /// Views get read-only wrappers that are created once in the constructor, so they track the
        /// private lists.
        /// </summary>
        public override ReadOnlyObservableCollection<HairGuideViewModel> HairGuides => _readOnlyHairGuides;
        public override ReadOnlyObservableCollection<EditableHairStrandViewModel> EditableHairStrands => _readOnlyEditableHairStrands;

        private readonly ObservableCollection<HairGuideViewModel> _hairGuides = new ObservableCollection<HairGuideViewModel>();
        private readonly ObservableCollection<EditableHairStrandViewModel> _editableHairStrands = new ObservableCollection<EditableHairStrandViewModel>();
        private readonly ReadOnlyObservableCollection<HairGuideViewModel> _readOnlyHairGuides;
        private readonly ReadOnlyObservableCollection<EditableHairStrandViewModel> _readOnlyEditableHairStrands;
        private readonly DesignEditor.ViewModel _designEditor;

        internal RetouchModeViewModel(
            DesignEditor.ViewModel designEditor,
            Common3DViewModel common3d,
            Engine.Model engine,
            NodeViewModel<DesignEditor.ViewModel> selectedItem) : base(designEditor.Resources)
        {
            _designEditor = designEditor;
            _common3d = common3d;
            _engine = engine;

            _readOnlyHairGuides = new ReadOnlyObservableCollection<HairGuideViewModel>(_hairGuides);
            _readOnlyEditableHairStrands = new ReadOnlyObservableCollection<EditableHairStrandViewModel>(_editableHairStrands);
            // Called from the constructor so the guide list matches the initial selection.
            UpdateWithSelectedItem(selectedItem);
        }

        internal override void OnSelectedItemChanged(NodeViewModel<DesignEditor.ViewModel> value)
        {
            UpdateWithSelectedItem(value);
        }

        public override PropertyViewModelBase CreateProperty(NodeViewModel<DesignEditor.ViewModel> value)
        {
            // This mode has no property view, so callers get null.
            return null;
        }

        private void UpdateWithSelectedItem(NodeViewModel<DesignEditor.ViewModel> selectedItem)
        {
            // Engine state is cleared before the switch, so it happens for every selection,
            // including those that add no guide.
            _engine.ClearSelectedHairs();
            _engine.ClearBoneGroupOverrideColor();
            // Old guide view models are dropped rather than reused; a new one is built for each
            // selection.
            _hairGuides.Clear();

            // This is a type pattern match, and null matches no case.
            switch (selectedItem)
            {
                case BrushHairGroupNodeViewModel hairGroup:
                    _hairGuides.Add(new DisabledHairGuideViewModel(_designEditor, _common3d, _engine, hairGroup.brushHairGroupPath));
                    break;

                case BrushHairStrandNodeViewModel hairStrand:
                    _hairGuides.Add(new RetouchHairGuideViewModel(_designEditor, _common3d, _engine, hairStrand.brushHairStrandPath));
                    break;
            }
        }
    }
}
