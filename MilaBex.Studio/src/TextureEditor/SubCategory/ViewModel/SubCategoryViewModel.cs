/*
 * Holds one sub-category's translated name and its list of section view models. Apply reconciles
 * that list with fresh section data instead of rebuilding it. HasChildren is computed from the
 * list, so Apply raises its change notification after every reconcile.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MilaBex.Studio.TextureEditor.Section.ViewModel;
using MilaBex.UI;
using MilaBex.UI.Util;
using CyveZo.Editing.Query.AdvancedEdit;

namespace MilaBex.Studio.TextureEditor.SubCategory.ViewModel
{
    public sealed class SubCategoryViewModel : ViewModelBase
    {
        private readonly Engine.Model _engine;
        private readonly TextureEditor.ViewModel _textureEditor;
        private readonly string _translationKey;

        public string TranslatedDisplayName { get; private set; }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // The name is also looked up in the constructor, so it is filled even before any
            // language change.
            TranslatedDisplayName = MessagesMap.Current[_translationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        private readonly ObservableCollection<SectionViewModelBase> _sections;

        public bool HasChildren => Sections.Count != 0;
        /// <summary>
        /// Read-only wrapper over _sections, so it reflects every change Apply makes.
        /// </summary>
        public ReadOnlyObservableCollection<SectionViewModelBase> Sections { get; }

        public SubCategoryViewModel(TextureEditor.ViewModel textureEditor, Engine.Model engine, string translationKey)
            : base(textureEditor.Resources)
        {
            _textureEditor = textureEditor;
            _engine = engine;
            _translationKey = translationKey;
            TranslatedDisplayName = MessagesMap.Current[_translationKey];

            _sections = new ObservableCollection<SectionViewModelBase>();
            Sections = new ReadOnlyObservableCollection<SectionViewModelBase>(_sections);
        }

        /// <summary>
        /// Sections are matched to existing view models by Equals on Key. Unmatched ones are
        /// created through SectionViewModelBase.Create with the given arguments, so a section whose
        /// Key still matches keeps its view model and its IsExpanded state.
        /// </summary>
        public void Apply(IEnumerable<ISection> sections, SectionViewModelBase.SectionArguments sectionArguments)
        {
            _sections.Apply(sections, (t, s) => Equals(t.Key, s.Key),
                s => SectionViewModelBase.Create(Resources, _textureEditor, _engine, s, sectionArguments));

            OnPropertyChanged(nameof(HasChildren));
        }
    }
}
