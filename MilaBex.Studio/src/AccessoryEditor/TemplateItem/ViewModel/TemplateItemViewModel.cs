/*
 * Wraps a transferable group template for display, deriving its localized name from the template's
 * resource name.
 */
using MilaBex.Studio.Engine;
using MilaBex.UI;

namespace MilaBex.Studio.AccessoryEditor.TemplateItem.ViewModel
{
    public sealed class TemplateItemViewModel : ViewModelBase
    {
        public readonly TransferableGroupTemplate transferableGroupTemplate;

        public string TranslatedDisplayName
        {
            get
            {
                // The key is derived and looked up on every read; unlike BlendShapeViewModel, a
                // blank translation is returned as is, with no fallback.
                var key = UICulture.Translator.TransferableGroupResourceNameToTranslationKey(transferableGroupTemplate.resourceName);
                return MessagesMap.Current[key];
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            // Lets bindings re-read the name after a language switch.
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public TemplateItemViewModel(
            BindableResources resources,
            TransferableGroupTemplate transferableGroupTemplate)
            : base(resources)
        {
            this.transferableGroupTemplate = transferableGroupTemplate;
        }
    }
}
