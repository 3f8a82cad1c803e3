/*
 * Exposes the Japanese/English language choice as two mutually exclusive booleans backed by the
 * shared editor preference. Both getters read the stored languageMode, so only one can be true at
 * a time. Setting either to true writes its mode. Any set then pushes the matching language code
 * to Messages and notifies both properties so bound controls refresh.
 */
using MilaBex.UI;
using MilaBex.UI.EditorOption;
using MilaBex.UI.Messages;

namespace MilaBex.Studio.AccountIcon.SettingDialog.ViewModel
{
    public class LanguageSettingViewModel : ViewModelBase
    {
        bool _isJa;
        bool _isEn;

        public bool IsJa
        {
            get
            {
                return EditorOptionManager.Instance.EditorOption.Preference.languageMode == LanguageMode.Ja;
            }
            set
            {
                _isJa = value;
                // Assigning false leaves the stored mode untouched; only the language code and
                // notifications are refreshed.
                if (_isJa)
                {
                    EditorOptionManager.Instance.EditorOption.Preference.languageMode = LanguageMode.Ja;
                }
                UpdateLanguageMode();
            }
        }
        public bool IsEn
        {
            get
            {
                return EditorOptionManager.Instance.EditorOption.Preference.languageMode == LanguageMode.En;
            }
            set
            {
                _isEn = value;
                if (_isEn)
                {
                    EditorOptionManager.Instance.EditorOption.Preference.languageMode = LanguageMode.En;
                }
                UpdateLanguageMode();
            }
        }

        private readonly LanguageModeMap _languageModeMap = new LanguageModeMap();

        public LanguageSettingViewModel(BindableResources resources) : base(resources)
        {
        }

        public void SetLanguageJa()
        {
            IsJa = true;
            // IsJa was already notified inside UpdateLanguageMode, so this raises it a second
            // time.
            OnPropertyChanged(nameof(IsJa));
        }

        public void SetLanguageEn()
        {
            IsEn = true;
            OnPropertyChanged(nameof(IsEn));
        }

        private void UpdateLanguageMode()
        {
            switch (EditorOptionManager.Instance.EditorOption.Preference.languageMode)
            {
                case LanguageMode.Ja:
                    Messages.CurrentCrowdinLanguageCode = _languageModeMap[LanguageMode.Ja];
                    break;
                case LanguageMode.En:
                    Messages.CurrentCrowdinLanguageCode = _languageModeMap[LanguageMode.En];
                    break;
                // An unrecognised mode falls back to the Japanese language code without changing
                // the stored preference.
                default:
                    Messages.CurrentCrowdinLanguageCode = _languageModeMap[LanguageMode.Ja];
                    break;
            }
            OnPropertyChanged(nameof(IsJa));
            OnPropertyChanged(nameof(IsEn));
        }
    }
}
