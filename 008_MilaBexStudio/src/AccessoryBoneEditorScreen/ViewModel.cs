using MilaBex.Studio.AccessoryEditor;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.AccessoryBoneEditorScreen
{
    /// <summary>
    /// Accessory bone editor screen; shares the accessory editor of the edit root screen that
    /// pushes it (still the active screen while navigation creates this one) and enters it while
    /// the screen is active.
    /// </summary>
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }

        public AccessoryEditor.ViewModel AccessoryEditor { get; }

        public ViewModel(
            BindableResources resources,
            CurrentFileViewModel currentFileViewModel,
            GlobalBus globalBus) : base(resources, currentFileViewModel, globalBus)
        {
            AccessoryEditor = ((EditRootScreen.ViewModel) globalBus.ScreenNavigation.ActiveScreen).AccessoryEditor;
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
