/*
 * Drives the screen for exporting a VRM. Construction recreates the current file's preview context
 * and gives the legacy photo booth wrapper a new photo booth view model built from that file's
 * model, preview transform and the bus's color palette. Activation enters editor window mode and
 * then switches straight to export mode. Deactivation leaves that mode before the base
 * deactivates, and Dispose clears the preview context again.
 */
using MilaBex.Studio.PhotoBooth;
using MilaBex.Studio.PhotoBoothScreen;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.VRMExportScreen
{
    /// <summary>
    /// VRoid Studio VRMエクスポート画面を表すViewModelです。
    /// </summary>
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }
        public IObsoleteLegacyPhotoBoothViewModel ObsoleteLegacyPhotoBoothViewModel { get; }

        public ViewModel(
            BindableResources resources,
            CurrentFileViewModel currentFile,
            GlobalBus globalBus,
            IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel
        ) : base(resources, currentFile, globalBus)
        {
            // Runs before PreviewModelTransform is read for the photo booth built below.
            currentFile.RecreatePreviewContext();
            ObsoleteLegacyPhotoBoothViewModel = obsoleteLegacyPhotoBoothViewModel;
            ObsoleteLegacyPhotoBoothViewModel.V1PhotoBooth = new PhotoBooth.ViewModel(
                resources,
                globalBus,
                currentFile.model,
                currentFile.PreviewModelTransform,
                globalBus.ColorPalette
            );
            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerPhotoBooth());
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeEnter();
            // エクスポート画面に遷移したら即、背景写真エクスポート用の撮影へ遷移する
            ObsoleteLegacyPhotoBoothViewModel.SelectExportMode();
        }

        public override void OnScreenDeactivate()
        {
            // Reverses the order of OnScreenActivate, so the booth leaves editor mode before the
            // base deactivates.
            ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeLeave();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
            // Pairs with the RecreatePreviewContext call in the constructor.
            CurrentFile.ClearPreviewContext();
        }
    }
}
