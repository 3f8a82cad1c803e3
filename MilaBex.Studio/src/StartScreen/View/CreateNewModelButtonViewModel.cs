/*
 * Backs the create-new button. OnClick raises OnClickCreateNewButton for whoever subscribed, and a
 * language change re-announces Dictionary.
 */
using System;
using MilaBex.UI;
using MilaBex.Studio.UICulture;

namespace MilaBex.Studio.StartScreen.View
{
    public class CreateNewModelButtonViewModel : ViewModelBase, IModelSelectItemViewModel
    {
        public event Action OnClickCreateNewButton;

        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.Welcome.Avatars");
        
        public CreateNewModelButtonViewModel(BindableResources resources) : base(resources)
        {
        }
        public void OnClick()
        {
            OnClickCreateNewButton?.Invoke();
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Dictionary is one fixed instance, so this explicit notification is what makes
            // bindings re-read localized text.
            OnPropertyChanged(nameof(Dictionary));
        }
    }
}
