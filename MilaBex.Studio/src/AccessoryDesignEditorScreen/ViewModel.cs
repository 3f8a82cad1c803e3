using System.Linq;
using MilaBex.Studio.AccessoryEditor;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.AccessoryDesignEditorScreen
{
    /// <summary>
    /// Accessory design editor screen; shares the accessory editor that it is handed and enters
    /// it while the screen is active. Its design editor is the hair design editor, built as the
    /// hair design screen builds it, on a hair model aimed at the accessory that the accessory
    /// editor has selected. Its panel lists no hair groups: the accessory's first one is selected
    /// as the screen opens, and the 3D view's pickable strands select the others.
    /// </summary>
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }

        public AccessoryEditor.ViewModel AccessoryEditor { get; }

        public HairEditor.DesignEditor.ViewModel DesignEditor { get; }

        private readonly HairEditor.Model _model;
        private readonly HairEditor.ViewModel _hairEditor;
        private readonly string _transferableType;

        public ViewModel(
            BindableResources resources,
            CurrentFileViewModel currentFileViewModel,
            GlobalBus globalBus,
            AccessoryEditor.ViewModel accessoryEditor) : base(resources, currentFileViewModel, globalBus)
        {
            AccessoryEditor = accessoryEditor;
            // The edit root screen that pushes this one is still the active screen while navigation creates it.
            var editRootScreen = (EditRootScreen.ViewModel) globalBus.ScreenNavigation.ActiveScreen;
            var engine = currentFileViewModel.model.engine;
            _transferableType = accessoryEditor.SelectedInstance.transferableInfo.Type;
            _model = new HairEditor.Model(engine, null, null, null);
            _hairEditor = editRootScreen.HairEditor;
            DesignEditor = new HairEditor.DesignEditor.ViewModel(resources, currentFileViewModel, globalBus, _model,
                engine, currentFileViewModel.Engine, _hairEditor);
            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode())
                .Bind(GizmoModeShortcutHelper.CreateGizmoModeShortcutHandler(AccessoryEditor));
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            AccessoryEditor.OnEnterFeature();
            DesignEditor.OnEnterFeature();
            // Entering refreshes the design editor from the hair editor's category, whose changes would re-aim it: it follows
            // no category here, and is aimed at the accessory, whose first hair group it edits.
            _hairEditor.PresetsSelector.SelectedCategoryUpdate -= DesignEditor.ChangeSelectedPresetCategory;
            _model.SetTransferableType(_transferableType);
            DesignEditor.SelectedItem = DesignEditor.HairGroups.FirstOrDefault();
        }

        public override void OnScreenDeactivate()
        {
            DesignEditor.OnLeaveFeature();
            AccessoryEditor.OnLeaveFeature();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
        }
    }
}
