/*
 * Screen view model for hub upload that hands nearly all work to a legacy photo booth view model.
 * Construction rebuilds the current file's preview context, gives the photo booth a new
 * PhotoBooth.ViewModel built on the current model and preview transform, and listens for go-back
 * icon changes. Activation enters editor window mode and then selects the upload mode from the
 * HubUploadType, deactivation leaves that mode before the base handler runs, and Dispose clears
 * the preview context.
 */
using MilaBex.UI.Shortcut;
using MilaBex.UI;
using MilaBex.Studio.PhotoBoothScreen;

namespace MilaBex.Studio.HubUploadScreen
{
	public sealed class ViewModel : ScreenWithCurrentFileViewModelBase
	{
		private readonly HubUploadType _hubUploadType;

		public override ShortcutHandler ShortcutHandler { get; }
		public IObsoleteLegacyPhotoBoothViewModel ObsoleteLegacyPhotoBoothViewModel { get; }

		private string _goBackIcon = "\ue031";

		public string GoBackIcon
		{
			get { return _goBackIcon; }
			// Raises change notification so the bound icon follows each value the photo booth
			// reports.
			private set { _goBackIcon = value; OnPropertyChanged(nameof(GoBackIcon)); }
		}

		public ViewModel(BindableResources resources, CurrentFileViewModel currentFile, GlobalBus globalBus, IObsoleteLegacyPhotoBoothViewModel obsoleteLegacyPhotoBoothViewModel, HubUploadType hubUploadType) : base(resources, currentFile, globalBus)
		{
			// Runs before PhotoBooth.ViewModel is created from currentFile.PreviewModelTransform
			// below.
			currentFile.RecreatePreviewContext();

			ObsoleteLegacyPhotoBoothViewModel = obsoleteLegacyPhotoBoothViewModel;
			ObsoleteLegacyPhotoBoothViewModel.V1PhotoBooth = new PhotoBooth.ViewModel(resources, globalBus, currentFile.model, currentFile.PreviewModelTransform, globalBus.ColorPalette);

			ShortcutHandler = new ShortcutHandler(CreateBaseShortcutHandlerPhotoBooth());

			_hubUploadType = hubUploadType;

			ObsoleteLegacyPhotoBoothViewModel.OnChangeUploadModeGoBackIcon += OnChangeUploadModeGoBackIcon;
		}
		private void OnChangeUploadModeGoBackIcon(string goBackIcon)
		{
			GoBackIcon = goBackIcon;
		}

		public override void OnScreenActivate()
		{
			base.OnScreenActivate();
			ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeEnter();
			// The upload mode is selected only after editor window mode has been entered.
			ObsoleteLegacyPhotoBoothViewModel.SelectUploadMode(_hubUploadType);
		}

		public override void OnScreenDeactivate()
		{
			// Leaving editor window mode comes before the base deactivation, the reverse of the
			// activation order.
			ObsoleteLegacyPhotoBoothViewModel.OnEditorWindowModeLeave();

			base.OnScreenDeactivate();
		}

		public override void Dispose()
		{
			CurrentFile.ClearPreviewContext();
		}

		public void GoBack()
		{
			ObsoleteLegacyPhotoBoothViewModel.UploadModeGoBack(this);
		}
	}
}
