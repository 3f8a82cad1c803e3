/*
 * Exposes the light/dark theme choice as two booleans read from the shared editor preference, so
 * only one is true at a time. Setting either to true stores its theme mode. Every set then maps
 * the stored mode onto ColorSet.Scheme and notifies both properties.
 */
using MilaBex.UI;
using MilaBex.UI.EditorOption;

namespace MilaBex.Studio.AccountIcon.SettingDialog.ViewModel
{
    public class ThemeSettingViewModel : ViewModelBase
    {
        private bool _isLight;
        private bool _isDark;

        public bool IsLight {
            get
            {
                return EditorOptionManager.Instance.EditorOption.Preference.themeMode == ThemeMode.Light;
            }
            set
            {
                _isLight = value;
                // Assigning false keeps the stored theme; the colour scheme is still reapplied.
                if (_isLight) EditorOptionManager.Instance.EditorOption.Preference.themeMode = ThemeMode.Light;
                UpdateColorScheme();
            }
        }

        public bool IsDark
        {
            get
            {
                return EditorOptionManager.Instance.EditorOption.Preference.themeMode == ThemeMode.Dark;
            }
            set
            {
                _isDark = value;
                if (_isDark) EditorOptionManager.Instance.EditorOption.Preference.themeMode = ThemeMode.Dark;
                UpdateColorScheme();
            }
        }

        public void SetLightTheme()
        {
            IsLight = true;
            // IsLight was already raised by UpdateColorScheme; this repeats the notification.
            OnPropertyChanged(nameof(IsLight));
        }

        public void SetDarkTheme()
        {
            IsDark = true;
            OnPropertyChanged(nameof(IsDark));
        }

        public ThemeSettingViewModel(BindableResources resources) : base(resources)
        {
        }

        private void UpdateColorScheme()
        {
            switch (EditorOptionManager.Instance.EditorOption.Preference.themeMode)
            {
                case ThemeMode.Light:
                    ColorSet.Scheme = ColorScheme.Light;
                    break;
                case ThemeMode.Dark:
                    ColorSet.Scheme = ColorScheme.Dark;
                    break;
                // Unknown theme modes render with the light scheme, but the stored preference is
                // left unchanged.
                default:
                    ColorSet.Scheme = ColorScheme.Light;
                    break;
            }
            // Both are raised because picking one theme flips the other's getter result.
            OnPropertyChanged(nameof(IsLight));
            OnPropertyChanged(nameof(IsDark));
        }
    }
}
