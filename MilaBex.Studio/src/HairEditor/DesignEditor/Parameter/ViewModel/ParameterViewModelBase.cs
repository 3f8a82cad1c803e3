/*
 * Base classes for parameter rows. Each row holds a validator delegate and a display name resolved
 * from a translation key under a fixed dictionary prefix, and the name is resolved again when the
 * language changes. The overriding variant adds a flag for whether a node uses its own value or
 * its parent's. Subclasses implement NotifyUpdated to re-raise their value properties.
 */
using System;
using MilaBex.Studio.UICulture;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public abstract class OverridingParameterViewModelBase : ParameterViewModelBase
    {
        public abstract bool IsOverriding { get; set; }

        protected OverridingParameterViewModelBase(BindableResources resources, string translationKey, Func<bool> validator) : base(resources, translationKey, validator)
        {
        }
    }

    public abstract class ParameterViewModelBase : ViewModelBase
    {
        private readonly string _translationKey;

        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.HairEditor.HairPropertyViewModelBase");

        public string TranslatedDisplayName { get; set; }

        /// <summary>
        /// Subclasses check this before each read or write and fall back to defaults when it
        /// returns false.
        /// </summary>
        protected readonly Func<bool> validator;

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(Dictionary));
            // The name is re-read from the dictionary and then announced, so bindings get the text
            // for the new language.
            TranslatedDisplayName = Dictionary[_translationKey];
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public abstract void NotifyUpdated();

        protected ParameterViewModelBase(BindableResources resources, string translationKey, Func<bool> validator) : base(resources)
        {
            _translationKey = translationKey;
            this.validator = validator;
            TranslatedDisplayName = Dictionary[_translationKey];
        }
    }
}
