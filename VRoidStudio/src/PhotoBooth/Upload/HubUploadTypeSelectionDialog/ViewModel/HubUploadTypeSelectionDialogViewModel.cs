/*
 * Backs a dialog that asks how to upload to the hub, then hands off to the next dialog. Ok closes
 * this dialog and opens one follow-up, chosen by the first true flag in the order AddCharacter,
 * AddCharacterModel, UpdateCharacterModel. The resources, dialog provider, hub connection and
 * completion callback are passed on unchanged. If no flag is set, Ok only closes the dialog.
 */
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.HubUploadScreen;
using MilaBex.UI;

namespace VRoidStudio.PhotoBooth.Upload.HubUploadTypeSelectionDialog.ViewModel
{
    public sealed class HubUploadTypeSelectionDialogViewModel : DialogViewModelBase
    {
        private readonly IDialogProvider           _dialogProvider;
        private readonly IHubConnection            _hubConnection;
        private readonly System.Action<HubUploadType> _onComplete;

        /// <summary>
        /// Raises change notifications for both dictionaries after a language switch so bound
        /// labels re-read their strings.
        /// </summary>
        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(CommonDictionary));
            OnPropertyChanged(nameof(Dictionary));
        }

        public override Xamarin.Forms.DataTemplate DialogTemplate { get; } = new Xamarin.Forms.DataTemplate(typeof(View.HubUploadTypeSelectionDialogTransform));

        public MilaBex.Studio.UICulture.SuffixDictionary CommonDictionary    { get; } = new MilaBex.Studio.UICulture.SuffixDictionary("Common");
        public MilaBex.Studio.UICulture.SuffixDictionary Dictionary          { get; } = new MilaBex.Studio.UICulture.SuffixDictionary("VRoidHub.HubUploadTypeSelectionDialog");

        private bool _addCharacterIsOn;
        /// <summary>
        /// Each setter raises change notification even when the value is unchanged; the flags are
        /// independent, so more than one can be true and the order in Ok decides.
        /// </summary>
        public bool AddCharacterIsOn
        {
            get { return _addCharacterIsOn; }
            set
            {
                _addCharacterIsOn = value;
                OnPropertyChanged(nameof(AddCharacterIsOn));
            }
        }
        private bool _addCharacterModelIsOn;
        public bool AddCharacterModelIsOn
        {
            get { return _addCharacterModelIsOn; }
            set
            {
                _addCharacterModelIsOn = value;
                OnPropertyChanged(nameof(AddCharacterModelIsOn));
            }
        }
        private bool _updateCharacterModelIsOn;
        public bool UpdateCharacterModelIsOn
        {
            get { return _updateCharacterModelIsOn; }
            set
            {
                _updateCharacterModelIsOn = value;
                OnPropertyChanged(nameof(UpdateCharacterModelIsOn));
            }
        }

        public HubUploadTypeSelectionDialogViewModel(BindableResources resources, IDialogProvider dialogProvider, IHubConnection hubConnection, System.Action<HubUploadType> onComplete) : base(resources)
        {
            _dialogProvider = dialogProvider;
            _hubConnection = hubConnection;
            _onComplete = onComplete;
            // The title is read from the dialog's dictionary once, here in the constructor.
            Title = Dictionary["Title"];
        }

        public void Ok()
        {
            // This dialog is dismissed before any follow-up is shown.
            DismissHandler?.Invoke();

            if (AddCharacterIsOn)
            {
                _dialogProvider.Show(new HubCharacterModelSettingsDialog.ViewModel.HubCharacterModelSettingsDialogViewModel(Resources, _dialogProvider, _hubConnection, _onComplete));
            }
            else if (AddCharacterModelIsOn)
            {
                // Both selection branches open the same dialog type; the final argument is true
                // when adding a model and false when updating one.
                _dialogProvider.Show(new HubCharacterSelectionDialog.ViewModel.HubCharacterSelectionDialogViewModel(Resources, _dialogProvider, _hubConnection, _onComplete, true));
            }
            else if (UpdateCharacterModelIsOn)
            {
                _dialogProvider.Show(new HubCharacterSelectionDialog.ViewModel.HubCharacterSelectionDialogViewModel(Resources, _dialogProvider, _hubConnection, _onComplete, false));
            }
        }

        /// <summary>
        /// Only dismisses; _onComplete is not called here.
        /// </summary>
        public void Cancel()
        {
            DismissHandler?.Invoke();
        }
    }
}
