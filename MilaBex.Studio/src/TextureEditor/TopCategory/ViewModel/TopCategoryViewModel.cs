/*
 * Groups a fixed set of child sections under one translated heading. The children are materialized
 * into an array once at construction. The category's validity is derived from theirs on every
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using MilaBex.Studio.TextureEditor.Section.ViewModel;
using MilaBex.UI;

namespace MilaBex.Studio.TextureEditor.TopCategory.ViewModel
{
    public sealed class TopCategoryViewModel : SectionViewModelBase
    {
        public TextureEditor.ViewModel TextureEditor { get; }

        private readonly SectionViewModelBase[] _childSections;
        public override IReadOnlyCollection<SectionViewModelBase> ChildSections => _childSections;
        public override object Key { get; }

        public string TranslatedDisplayName { get; private set; }
        private readonly string _translationKey;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        /// <summary>
        /// All returns true for an empty set, so a category with no children counts as valid.
        /// </summary>
        public override bool IsValid => _childSections.All((childSection) => childSection.IsValid);

        public TopCategoryViewModel(BindableResources resources, TextureEditor.ViewModel textureEditor, object key,
            string translationKey, IEnumerable<SectionViewModelBase> childSections) : base(resources)
        {
            TextureEditor = textureEditor;
            Key = key;
            _translationKey = translationKey;
            // ToArray forces the deferred Create calls for every child here, so later reads of
            // ChildSections never rebuild them.
            _childSections = childSections.ToArray();
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }
    }
}
