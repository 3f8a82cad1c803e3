using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.TextureEditor.Section.ViewModel;
using MilaBex.UI;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    /// <summary>
    /// Section holding the colour rows of one transferable (or of the base) under a translated
    /// heading. It has no child sections and is valid while every row is.
    /// </summary>
    public sealed class ColorGroupViewModel : SectionViewModelBase
    {
        public readonly string transferableId;
        private readonly string _translationKey;
        private readonly IParameterViewModel[] _parameters;

        public override IReadOnlyCollection<SectionViewModelBase> ChildSections { get; } = new SectionViewModelBase[0];
        public override object Key { get; }
        public IReadOnlyCollection<IParameterViewModel> Parameters => _parameters;
        public string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public override bool IsValid => _parameters.All(parameter => parameter.IsValid);

        public ColorGroupViewModel(BindableResources resources, string transferableId, object key, string translationKey,
            IEnumerable<IParameterViewModel> parameters) : base(resources)
        {
            this.transferableId = transferableId;
            Key = key;
            _translationKey = translationKey;
            // Copied once, so the rows are built here and not on each enumeration.
            _parameters = parameters.ToArray();
        }
    }
}
