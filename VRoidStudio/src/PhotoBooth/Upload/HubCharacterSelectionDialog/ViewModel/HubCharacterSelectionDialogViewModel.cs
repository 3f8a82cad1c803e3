/*
 * Lists the account's hub characters as clickable options, so the user can pick one to add a model
 * to or to update. The constructor starts a paged fetch of the account's character models. Each
 * successful page adds one option per character not yet listed, then asks for the page after that
 * page's last model, so loading continues until an empty page arrives. Clicking an option closes
 * this dialog and opens the model settings or model selection dialog for that character, chosen by
 * the addCharacterModel flag. A failed fetch closes the dialog and leaves recovery to the hub
 * connection.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.HubUploadScreen;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using VRoidSDK;
using Xamarin.Forms;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterSelectionDialog.ViewModel
{
    public sealed class HubCharacterSelectionDialogViewModel : DialogViewModelBase
    {
        private readonly IDialogProvider _dialogProvider;
        private readonly IHubConnection _hubConnection;
        private readonly Action<HubUploadType> _onComplete;
        /// <summary>
        /// Picks the text dictionary and which dialog a clicked option opens; it is passed on again
        /// when the dialog is reopened after an error.
        /// </summary>
        private readonly bool _addCharacterModel;

        private readonly int _accountCharacterModelsBulkGetCount;

        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(View.HubCharacterSelectionDialogTransform));

        public SuffixDictionary CommonDictionary { get; } = new SuffixDictionary("Common");

        public SuffixDictionary Dictionary { get; }

        public HubCharacterSelectionDialogViewModel(
            BindableResources resources,
            IDialogProvider dialogProvider,
            IHubConnection hubConnection,
            Action<HubUploadType> onComplete,
            bool addCharacterModel) : base(resources)
        {
            _dialogProvider = dialogProvider;
            _hubConnection = hubConnection;
            _onComplete = onComplete;
            _addCharacterModel = addCharacterModel;

            Dictionary = new SuffixDictionary(addCharacterModel
                ? "VRoidHub.HubCharacterSelectionDialog.Add"
                : "VRoidHub.HubCharacterSelectionDialog.Update");

            Title = Dictionary["Title"];

            // Page size for every request; the first request starts at the beginning, and later
            // ones continue from a model id.
            _accountCharacterModelsBulkGetCount = 100;
            HubApi.GetAccountCharacterModels(_accountCharacterModelsBulkGetCount, OnGetAccountCharacterModelsSuccess,
                OnGetAccountCharacterModelsError);
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(CommonDictionary));
        }
        
        public ObservableCollection<HubCharacterSelectionOptionViewModel> Options { get; } =
            new ObservableCollection<HubCharacterSelectionOptionViewModel>();

        private void OnGetAccountCharacterModelsError(ApiErrorFormat error)
        {
            DismissHandler?.Invoke();
            // The retry action opens a new dialog instead of reusing this one, which restarts
            // paging from the first page.
            _hubConnection.HandleApiError(error, true, () =>
            {
                _dialogProvider.Show(new HubCharacterSelectionDialogViewModel(Resources, _dialogProvider,
                    _hubConnection, _onComplete, _addCharacterModel));
            });
        }

        private void OnGetAccountCharacterModelsSuccess(System.Collections.Generic.List<CharacterModel> characterModels)
        {
            // An empty page ends the paging loop; without this return, Last() below would throw on
            // an empty list.
            if (characterModels.Count == 0)
            {
                return;
            }

            foreach (var characterModel in characterModels)
            {
                // Options are keyed by character id, so models that share a character yield one
                // option, even across pages.
                var exists = Options.Any(character => character.Id == characterModel.character.id);
                if (!exists)
                {
                    Uri thumbnailImageUri = null;
                    // A missing or malformed thumbnail URL leaves the option without an image
                    // instead of failing the page; parse errors are only logged.
                    var url = characterModel.full_body_image.w300.url;
                    if (url != null)
                    {
                        try
                        {
                            thumbnailImageUri = new Uri(url);
                        }
                        catch (UriFormatException e)
                        {
                            UnityEngine.Debug.LogException(e);
                        }
                    }

                    var option = new HubCharacterSelectionOptionViewModel(Resources, characterModel.character.id,
                        characterModel.character.name,
                        thumbnailImageUri);

                    // The lambda captures this iteration's characterModel, so each option opens
                    // the dialog for its own character.
                    option.OnClick += () =>
                    {
                        DismissHandler?.Invoke();

                        if (_addCharacterModel)
                        {
                            _dialogProvider.Show(
                                new HubCharacterModelSettingsDialog.ViewModel.HubCharacterModelSettingsDialogViewModel(
                                    Resources, _dialogProvider, _hubConnection, _onComplete, characterModel.character));
                        }
                        else
                        {
                            _dialogProvider.Show(
                                new HubCharacterModelSelectionDialog.ViewModel.HubCharacterModelSelectionDialogViewModel(
                                    Resources, _dialogProvider, _hubConnection, _onComplete,
                                    characterModel.character));
                        }
                    };
                    Options.Add(option);
                }
            }

            // Continues after the last model id on this page; options appear page by page as each
            // response arrives.
            HubApi.GetAccountCharacterModels(_accountCharacterModelsBulkGetCount, characterModels.Last().id,
                OnGetAccountCharacterModelsSuccess,
                OnGetAccountCharacterModelsError);
        }
    }
}
