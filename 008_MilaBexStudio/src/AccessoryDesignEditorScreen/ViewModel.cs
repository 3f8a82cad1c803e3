using MilaBex.Studio.AccessoryEditor;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.AccessoryDesignEditorScreen
{
    /// <summary>
    /// Accessory design editor screen; shares the accessory editor that it is handed and enters
    /// it while the screen is active.
    /// </summary>
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }

        public AccessoryEditor.ViewModel AccessoryEditor { get; }

        public ViewModel(
            BindableResources resources,
            CurrentFileViewModel currentFileViewModel,
            GlobalBus globalBus,
            AccessoryEditor.ViewModel accessoryEditor) : base(resources, currentFileViewModel, globalBus)
        {
            AccessoryEditor = accessoryEditor;
            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerEditMode())
                .Bind(GizmoModeShortcutHelper.CreateGizmoModeShortcutHandler(AccessoryEditor));
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            AccessoryEditor.OnEnterFeature();
        }

        public override void OnScreenDeactivate()
        {
            AccessoryEditor.OnLeaveFeature();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
        }
    }
}
