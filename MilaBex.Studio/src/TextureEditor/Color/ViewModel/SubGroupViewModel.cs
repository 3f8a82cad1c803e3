/*
 * Groups several parameter view models under one translated heading. Validity and refresh requests
 * are forwarded to the children, and the child list is fixed once the group is built.
 */
using System.Linq;
using MilaBex.UI;
using System.Collections.Generic;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public sealed class SubGroupViewModel : ViewModelBase, IParameterViewModel
    {
        private readonly string _translationKey;
        private IParameterViewModel[] _children;

        public string TranslatedDisplayName => MessagesMap.Current[_translationKey];

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            OnPropertyChanged(nameof(TranslatedDisplayName));
        }

        public IReadOnlyCollection<IParameterViewModel> Children => _children;

        /// <summary>
        /// All returns true for an empty list, so a group with no children counts as valid. Any
        /// single invalid child makes the whole group invalid.
        /// </summary>
        public bool IsValid => _children.All(child => child.IsValid);

        public void UpdateValue() { foreach (var child in _children) child.UpdateValue(); }

        public SubGroupViewModel(BindableResources resources, string translationKey, IEnumerable<IParameterViewModel> children)
            : base(resources)
        {
            _translationKey = translationKey;
            // ToArray takes a snapshot, so later changes to the source sequence are not seen.
            _children = children.ToArray();
        }
    }
}
