/*
 * PropertyViewModelBase is an empty base for property panels. SubEditorViewModelBase adds an
 * optional current property that subclasses set, exposed to bindings as a zero-or-one-item
 * sequence. Every sub-editor must supply a translated display name.
 */
using System.Collections.Generic;
using System.Linq;

namespace MilaBex.Studio.GeneralEditor.SubEditor.ViewModel
{
    public abstract class PropertyViewModelBase : MilaBex.UI.ViewModelBase
    {
        protected PropertyViewModelBase(MilaBex.UI.BindableResources resources) : base(resources) { }
    }

    public abstract class SubEditorViewModelBase : FeatureViewModelBase
    {
        private PropertyViewModelBase _property;
        protected PropertyViewModelBase Property
        {
            get => _property;
            // No equality check, so both notifications fire on every assignment. The second one is
            // needed because _Properties is computed from Property.
            set
            {
                _property = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(_Properties));
            }
        }
        /// <summary>
        /// Empty when Property is null and one element otherwise.
        /// </summary>
        public IEnumerable<PropertyViewModelBase> _Properties => new PropertyViewModelBase[] {Property}.Where(x => x != null);
        public abstract string TranslatedDisplayName { get; }

        public SubEditorViewModelBase(MilaBex.UI.BindableResources resources, GlobalBus globalBus) : base(resources, globalBus) { }
    }
}
