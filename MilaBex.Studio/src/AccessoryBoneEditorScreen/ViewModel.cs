using MilaBex.Studio.AccessoryEditor;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.AccessoryBoneEditorScreen
{
    /// <summary>
    /// Accessory bone editor screen; shares the accessory editor of the edit root screen that
    /// pushes it (still the active screen while navigation creates this one) and enters it while
    /// the screen is active. Its bone editor is the hair bone editor, built as the hair bone
    /// screen builds it, on a hair model aimed at the accessory that the accessory editor has
    /// selected.
    /// </summary>
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }

        public AccessoryEditor.ViewModel AccessoryEditor { get; }

        public HairEditor.BoneEditor.ViewModel BoneEditor { get; }

        private readonly HairEditor.Model _model;
        private readonly HairEditor.ViewModel _hairEditor;
        private readonly string _transferableType;

        public ViewModel(
            BindableResources resources,
            CurrentFileViewModel currentFileViewModel,
            GlobalBus globalBus) : base(resources, currentFileViewModel, globalBus)
        {
            var editRootScreen = (EditRootScreen.ViewModel) globalBus.ScreenNavigation.ActiveScreen;
            AccessoryEditor = editRootScreen.AccessoryEditor;
            _hairEditor = editRootScreen.HairEditor;
            _transferableType = AccessoryEditor.SelectedInstance.transferableInfo.Type;
            _model = new HairEditor.Model(currentFileViewModel.model.engine, null, null, null);
            BoneEditor = new HairEditor.BoneEditor.ViewModel(resources, currentFileViewModel, globalBus, _model, _hairEditor, null);
            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode())
                .Bind(GizmoModeShortcutHelper.CreateGizmoModeShortcutHandler(AccessoryEditor));
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            AccessoryEditor.OnEnterFeature();
            BoneEditor.OnEnterFeature();
            // The bone editor aimed the model at the hair editor's category as it was built, and entering lets that category
            // re-aim it: it follows no category here, and is aimed at the accessory (its lists follow).
            _hairEditor.PresetsSelector.SelectedCategoryUpdate -= BoneEditor.ChangeSelectedPresetCategory;
            _model.SetTransferableType(_transferableType);
        }

        public override void OnScreenDeactivate()
        {
            BoneEditor.OnLeaveFeature();
            AccessoryEditor.OnLeaveFeature();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
        }
    }
}
