/*
 * Collects a name and an age rating for a new hub upload and hands the result to the shared
 * completion callback. Built with a character, it produces an AddCharacterModel for that
 * character; built without one, it produces an AddCharacter. The view binds the rating switches
 * and the name, and Ok builds an AgeLimit from them. Cancel dismisses this dialog and reopens the
 * step that led here, passing on the same provider, connection and callback so the dialog chain
 * can continue.
 */
using System;
using MilaBex.Studio.Dialog;
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.Studio.HubConnection;
using MilaBex.Studio.HubUploadScreen;
using MilaBex.Studio.UICulture;
using MilaBex.UI;
using VRoidSDK;
using Xamarin.Forms;

namespace VRoidStudio.PhotoBooth.Upload.HubCharacterModelSettingsDialog.ViewModel
{
    public sealed class HubCharacterModelSettingsDialogViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Ok reads only the R15 and R18 states; the all-ages result comes from both of those being
        /// off, whatever this field holds.
        /// </summary>
        private bool _allAgeIsOn;
        private bool _r15IsOn;
        private bool _r18IsOn;
        private string _characterModelName;
        private readonly IDialogProvider _dialogProvider;
        private readonly IHubConnection _hubConnection;
        private readonly Action<HubUploadType> _onComplete;
        /// <summary>
        /// Null when a new character is being created; set when a model is added to an existing
        /// character. It also picks the text dictionary and where Cancel returns to.
        /// </summary>
        private readonly Character? _character;

        public SuffixDictionary Dictionary { get; }

        public bool AllAgeIsOn
        {
            get { return _allAgeIsOn; }
            set
            {
                _allAgeIsOn = value;
                OnPropertyChanged();
            }
        }

        public bool R15IsOn
        {
            get { return _r15IsOn; }
            set
            {
                _r15IsOn = value;
                OnPropertyChanged();
            }
        }

        public bool R18IsOn
        {
            get { return _r18IsOn; }
            set
            {
                _r18IsOn = value;
                OnPropertyChanged();
            }
        }

        public string CharacterModelName
        {
            get { return _characterModelName; }
            set
            {
                _characterModelName = value;
                // Only OkButtonIsInteractable is announced, so the button state follows the typed
                // name; no change is raised for CharacterModelName itself.
                OnPropertyChanged(nameof(OkButtonIsInteractable));
            }
        }

        /// <summary>
        /// A null or empty name makes this false.
        /// </summary>
        public bool OkButtonIsInteractable => !string.IsNullOrEmpty(CharacterModelName);

        public override DataTemplate DialogTemplate { get; } =
            new DataTemplate(typeof(View.HubCharacterModelSettingsDialogTransform));

        public SuffixDictionary CommonDictionary { get; } = new SuffixDictionary("Common");

        public SuffixDictionary AgeLimitDictionary { get; } = new SuffixDictionary("VRoidHub.AgeLimit");

        public HubCharacterModelSettingsDialogViewModel(
            BindableResources resources,
            IDialogProvider dialogProvider,
            IHubConnection hubConnection,
            Action<HubUploadType> onComplete,
            Character? character = null) : base(resources)
        {
            _dialogProvider = dialogProvider;
            _hubConnection = hubConnection;
            _onComplete = onComplete;
            _character = character;

            // The dictionary prefix differs between the two modes, so Title and any other text
            // read from Dictionary differ too.
            Dictionary = new SuffixDictionary(
                character.HasValue
                    ? "VRoidHub.HubCharacterModelSettingsDialog.CharacterModel"
                    : "VRoidHub.HubCharacterModelSettingsDialog.Character");

            Title = Dictionary["Title"];
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // The shared dictionaries are exposed as properties, so a language change re-raises
            // them and bindings re-read their texts.
            OnPropertyChanged(nameof(CommonDictionary));
            OnPropertyChanged(nameof(AgeLimitDictionary));
        }

        public void Ok()
        {
            // Only a null name stops here, and nothing is reported; an empty string passes this
            // check.
            if (_characterModelName == null)
            {
                return;
            }

            // The dialog is dismissed before the result is built and passed on.
            DismissHandler?.Invoke();

            AgeLimit ageLimit;
            // R15 is tested first, so with both R15 and R18 on the result is R15. With both off,
            // the last branch sets every flag false. is_adult is false in every branch.
            if (R15IsOn)
            {
                ageLimit = new AgeLimit()
                {
                    is_adult = false,
                    is_r15 = true,
                    is_r18 = false
                };
            }
            else if (R18IsOn)
            {
                ageLimit = new AgeLimit()
                {
                    is_adult = false,
                    is_r15 = false,
                    is_r18 = true
                };
            }
            else
            {
                ageLimit = new AgeLimit()
                {
                    is_adult = false,
                    is_r15 = false,
                    is_r18 = false
                };
            }

            // The same callback receives either result type, and both carry the entered name and
            // the chosen AgeLimit.
            if (_character.HasValue)
            {
                _onComplete(new AddCharacterModel(_character.Value, _characterModelName, ageLimit));
            }
            else
            {
                _onComplete(new AddCharacter(_characterModelName, ageLimit));
            }
        }

        public void Cancel()
        {
            DismissHandler?.Invoke();

            // Goes back one step: with a character, to character selection in add-model mode
            // (true); without one, to the upload type selection dialog.
            if (_character.HasValue)
            {
                _dialogProvider.Show(
                    new HubCharacterSelectionDialog.ViewModel.HubCharacterSelectionDialogViewModel(Resources,
                        _dialogProvider,
                        _hubConnection, _onComplete, true));
            }
            else
            {
                _dialogProvider.Show(
                    new HubUploadTypeSelectionDialog.ViewModel.HubUploadTypeSelectionDialogViewModel(
                        Resources, _dialogProvider, _hubConnection, _onComplete));
            }
        }
    }
}
