/*
 * Groups parameter view models under one translated header and passes update notifications on to
 * each of them.
 */
using System.Collections.Generic;
using MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel;
using MilaBex.Studio.UICulture;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Property.ViewModel
{
    public sealed class GroupViewModel : ViewModelBase
    {
        private readonly string _headerTranslationKey;
        private readonly ParameterViewModelBase[] _parameterItems;

        /// <summary>
        /// The header is looked up on every read and is not cached.
        /// </summary>
        public string TranslatedHeader => Dictionary[_headerTranslationKey];

        /// <summary>
        /// This is set only through the constructor and is false unless the caller passes true.
        /// </summary>
        public bool IsMaterialGroup { get; }

        public IEnumerable<ParameterViewModelBase> ParameterItems => _parameterItems;

        public SuffixDictionary Dictionary { get; } = new SuffixDictionary("GUI.AvatarEditor.HairEditor.HairPropertyViewModelBase");

        public GroupViewModel(
            BindableResources resources,
            string headerTranslationKey,
            ParameterViewModelBase[] parameterItems,
            bool isMaterialGroup = false) : base(resources)
        {
            _headerTranslationKey = headerTranslationKey;
            // The array is kept as passed.
            _parameterItems = parameterItems;
            IsMaterialGroup = isMaterialGroup;
        }

        /// <summary>
        /// Calls NotifyUpdated on each parameter in array order, so each one raises its own
        /// property changes.
        /// </summary>
        internal void NotifyUpdated()
        {
            foreach (var item in _parameterItems)
            {
                item.NotifyUpdated();
            }
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            // Only Dictionary is announced here; TranslatedHeader is not raised separately.
            OnPropertyChanged(nameof(Dictionary));
        }
    }
}
