using MilaBex.UI;
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    /// <summary>
    /// Base for an on/off row: subclasses say where the flag is stored; repeated writes of the same
    /// value issue no command.
    /// </summary>
    public abstract class BoolViewModelBase : ViewModelBase, IParameterViewModel
    {
        protected readonly Engine.Model engine;

        public abstract string TranslatedDisplayName { get; }

        public bool Value
        {
            get => FilteredValue;
            set
            {
                if (FilteredValue == value)
                {
                    return;
                }

                FilteredValue = value;
                OnPropertyChanged();
            }
        }

        protected abstract bool FilteredValue { get; set; }
        public abstract bool IsValid { get; }
        public void UpdateValue() => OnPropertyChanged(nameof(Value));

        public BoolViewModelBase(BindableResources resources, Engine.Model engine)
            : base(resources)
        {
            this.engine = engine;
        }
    }
}
