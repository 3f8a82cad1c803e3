/*
 * Hosts the 3D print screen by handing most of its work to a shared photo-booth view model. The
 * constructor rebuilds the current file's preview context and attaches a new photo-booth instance
 * to it. Activation subscribes to the photo-booth model's go-back icon event and switches it into
 * 3D print mode, and deactivation undoes those steps in reverse order. Dispose clears the preview
 * context that the constructor recreated.
 */
using MilaBex.Studio.PhotoBoothScreen;
using MilaBex.UI;
using MilaBex.UI.Shortcut;

namespace MilaBex.Studio.Print3DScreen
{
    public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
    {
        public override ShortcutHandler ShortcutHandler { get; }
        public IObsoleteLegacyPhotoBoothViewModel ObsoleteLegacyPhotoBoothViewModel { get; }

        /// <summary>
        /// The private setter raises a change notification, so a bound view updates whenever the
        /// photo-booth model reports a new icon.
        /// </summary>
        private string _goBackIcon = "\ue031";
        public string GoBackIcon
        {
            get => _goBackIcon;
            private set
            {
                _goBackIcon = value;
                OnPropertyChanged(nameof(GoBackIcon));
            }
        }

        public ViewModel(BindableResources resources, 
            CurrentFileViewModel currentFile, GlobalBus globalBus,
            IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel) : base(resources, currentFile, globalBus)
        {
            currentFile.RecreatePreviewContext();

            ObsoleteLegacyPhotoBoothViewModel = obsoleteLegacyPhotoBoothViewModel;
            // Built only after the preview context has been recreated, from the current file's
            // model, its preview transform and the bus palette; Dispose releases that context
            // again.
            ObsoleteLegacyPhotoBoothViewModel.V1PhotoBooth = new PhotoBooth.ViewModel(resources, globalBus,
                currentFile.model, currentFile.PreviewModelTransform, globalBus.ColorPalette);

            ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerPhotoBooth());
        }

        public override void OnScreenActivate()
        {
            base.OnScreenActivate();
            // Subscribing before SelectPrint3DMode means an icon change raised during mode
            // selection already reaches this screen.
            ObsoleteLegacyPhotoBoothViewModel.OnChangePrint3DModeGoBackIcon += OnChangePrint3DModeGoBackIcon;
            ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeEnter();
            ObsoleteLegacyPhotoBoothViewModel.SelectPrint3DMode();
        }

        public override void OnScreenDeactivate()
        {
            // Unsubscribing first stops a deactivated screen from receiving icon updates; base
            // teardown runs last, mirroring the activation order.
            ObsoleteLegacyPhotoBoothViewModel.OnChangePrint3DModeGoBackIcon -= OnChangePrint3DModeGoBackIcon;
            ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeLeave();
            base.OnScreenDeactivate();
        }

        public override void Dispose()
        {
            CurrentFile.ClearPreviewContext();
        }

        private void OnChangePrint3DModeGoBackIcon(string goBackIcon)
        {
            GoBackIcon = goBackIcon;
        }

        public void GoBack()
        {
            // Delegates the back action to the photo-booth model, passing this screen as the
            // caller.
            ObsoleteLegacyPhotoBoothViewModel.Print3DModeGoBack(this);
        }
    }
}
