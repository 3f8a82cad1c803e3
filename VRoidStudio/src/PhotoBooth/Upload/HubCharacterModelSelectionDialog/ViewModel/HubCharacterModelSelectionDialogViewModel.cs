/*
 * Lists the signed-in account's Hub character models that belong to the given character and lets
 * the user pick one to update. The constructor requests the first page, and each successful page
 * adds one option per matching model and then requests the next page, until an empty page ends the
 * chain. A failed request dismisses the dialog and hands the error to the hub connection, whose
 * callback opens a fresh copy of this dialog. Choosing an option dismisses the dialog and passes
 * an UpdateCharacterModel for that model to the completion callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using UnityEngine;
using MilaBex.UI;
using MilaBex.Studio.UICulture;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.HubUploadScreen;
using VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.View;
using VRoidSDK;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterModelSelectionDialog.ViewModel
{
    public sealed partial class HubCharacterModelSelectionDialogViewModel : DialogViewModelBase
    {
        public override DataTemplate DialogTemplate
        {
            get;
        }
        public SuffixDictionary CommonDictionary { get; }
        public SuffixDictionary Dictionary { get; }
        public ObservableCollection<HubCharacterModelSelectionOptionViewModel> Options { get; }

        readonly IDialogProvider _dialogProvider;
        readonly IHubConnection _hubConnection;
        readonly Action<HubUploadType> _onComplete;
        readonly Character _character;
        /// <summary>
        /// Page size for every request in the chain; it is set to 100 in the constructor.
        /// </summary>
        readonly int _accountCharacterModelsBulkGetCount;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            // Raising change notifications for both dictionaries makes bindings re-read localized
            // text after a language switch.
            OnPropertyChanged(nameof(CommonDictionary));
            OnPropertyChanged(nameof(Dictionary));
        }

        public HubCharacterModelSelectionDialogViewModel(
            BindableResources resources,
            IDialogProvider dialogProvider,
            IHubConnection hubConnection,
            Action<HubUploadType> onComplete,
            Character character) : base(resources)
        {
            DialogTemplate = new DataTemplate(typeof(HubCharacterModelSelectionDialogTransform));
            CommonDictionary = new SuffixDictionary("Common");
            Dictionary = new SuffixDictionary("VRoidHub.HubCharacterModelSelectionDialog");
            Options = new ObservableCollection<HubCharacterModelSelectionOptionViewModel>();
            _accountCharacterModelsBulkGetCount = 100;
            _dialogProvider = dialogProvider;
            _hubConnection = hubConnection;
            _onComplete = onComplete;
            _character = character;

            Title = Dictionary["Title"];

            // The dialog opens with an empty Options list, which fills in as pages arrive.
            HubApi.GetAccountCharacterModels(
                _accountCharacterModelsBulkGetCount,
                OnGetAccountCharacterModelsSuccess,
                OnGetAccountCharacterModelsError);
        }

        void OnGetAccountCharacterModelsError(ApiErrorFormat error)
        {
            // The retry callback builds a brand-new dialog with the same arguments, so loading
            // restarts from the first page and options already loaded are dropped.
            DismissHandler?.Invoke();
            _hubConnection.HandleApiError(error, true, () =>
            {
                _dialogProvider.Show(
                    new HubCharacterModelSelectionDialogViewModel(Resources, _dialogProvider, _hubConnection, _onComplete, _character));
            });
        }

        void OnGetAccountCharacterModelsSuccess(List<CharacterModel> characterModels)
        {
            // An empty page ends the paging chain, and it also keeps the Last call below from
            // running on an empty list.
            if (characterModels.Count == 0)
            {
                return;
            }
            foreach (var characterModel in characterModels)
            {
                // Models of other characters get no option, but they still count toward the page
                // cursor below.
                if (characterModel.character.id != _character.id)
                {
                    continue;
                }
                // The thumbnail stays null if the URL is missing or malformed; the exception is
                // only logged, so one bad URL does not stop the listing.
                Uri thumbnailUrl = null;
                var url = characterModel.full_body_image.w300.url;
                if (url != null)
                {
                    try
                    {
                        thumbnailUrl = new Uri(url);
                    }
                    catch (UriFormatException e)
                    {
                        Debug.LogException(e);
                    }
                }
                // An unnamed model is shown under the character's own name.
                var modelName = string.IsNullOrEmpty(characterModel.name)
                    ? _character.name
                    : characterModel.name;
                var option = new HubCharacterModelSelectionOptionViewModel(
                    Resources,
                    modelName,
                    thumbnailUrl);
                // Each handler captures its own loop model, so clicking an option reports the
                // model it was built from; the dialog is dismissed before the callback runs.
                option.OnClick += () =>
                {
                    DismissHandler?.Invoke();
                    _onComplete.Invoke(new UpdateCharacterModel(_character, characterModel));
                };
                Options.Add(option);
            }

            // The next request passes the id of the last model in the unfiltered page, so paging
            // continues even when no model on this page matched.
            HubApi.GetAccountCharacterModels(
                _accountCharacterModelsBulkGetCount,
                characterModels.Last().id,
                OnGetAccountCharacterModelsSuccess,
                OnGetAccountCharacterModelsError);
        }
    }
}
