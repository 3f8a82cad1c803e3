/*
 * Builds the settings dialog from three child view models that share the dialog's resources. The
 * preview-quality one is also given the 3D view model so it can trigger camera refreshes. The
 * dialog's template instantiates SettingDialogTransform, and a language change re-reads the title
 * from the current message set and notifies bindings.
 */
using MilaBex.Studio.Dialog.ViewModel;
using MilaBex.UI;
using Xamarin.Forms;

namespace MilaBex.Studio.AccountIcon.SettingDialog.ViewModel
{
    public class SettingDialogViewModel : DialogViewModelBase
    {
        public LanguageSettingViewModel LanguageSettingViewModel { get; }
        public ThemeSettingViewModel ThemeSettingViewModel { get; }
        public PreviewQualitySettingViewModel PreviewQualitySettingViewModel { get; }
        public override DataTemplate DialogTemplate { get; } = new DataTemplate(typeof(SettingDialogTransform));

        public SettingDialogViewModel(BindableResources resources, Common3DViewModel common3DViewModel) : base(resources)
        {
            Title = Messages.V1.Studio.Dialog.ViewModel.SettingDialog.Title;
            LanguageSettingViewModel = new LanguageSettingViewModel(resources);
            ThemeSettingViewModel = new ThemeSettingViewModel(resources);
            PreviewQualitySettingViewModel = new PreviewQualitySettingViewModel(resources, common3DViewModel);
        }

        protected override void OnUpdateLanguage()
        {
            // The base update runs first, then Title is replaced with the newly selected
            // language's text.
            base.OnUpdateLanguage();
            Title = MilaBex.UI.Messages.Messages.Current.V1.Studio.Dialog.ViewModel.SettingDialog.Title;
            OnPropertyChanged(nameof(Title));
        }
    }
}
