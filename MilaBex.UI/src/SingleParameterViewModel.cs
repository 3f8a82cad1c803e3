/*
 * Base for one labeled numeric parameter. Subclasses supply the stored model value and its range.
 * This class exposes Value for binding, an Interactable flag, and a label looked up in MessagesMap
 * by translation key, both at construction and on every language change.
 */
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.UI
{
    public abstract class SingleParameterViewModel : ViewModelBase
    {
        public string Label { get; private set; }

        public Font LabelFont { get; }
        public Font NumberFont { get; }

        private string _translationKey;

        private bool _interactable;
        public bool Interactable
        {
            get { return this._interactable; }
            set
            {
                _interactable = value;
                this.OnPropertyChanged(nameof(Interactable));
            }
        }

        private float _value;
        public float Value
        {
            // Reads go straight to ModelValue; _value only remembers the last value written
            // through this setter.
            get {
                return ModelValue;
            }
            set {
                // The setter compares against _value, not ModelValue, so writing the last written
                // value again is ignored even if the model has changed since.
                if (!Mathf.Approximately(_value, value))
                {
                    _value = value;
                    // The model is written only when it differs by more than Mathf.Approximately's
                    // tolerance.
                    if (!Mathf.Approximately(ModelValue, value))
                    {
                        ModelValue = value;
                    }
                    this.OnPropertyChanged(nameof(Value));
                }
            }
        }

        protected abstract float ModelValue { get; set; }

        public abstract float MinValue { get; }

        public abstract float MaxValue { get; }
        
        public SingleParameterViewModel(BindableResources resources, string label, string translateKey) 
            : base(resources)
        {
            Label = label;
            Interactable = true;
            LabelFont = resources.BoldFont;
            NumberFont = resources.BoldFont;
            _translationKey = translateKey;
            // The translated text replaces the label argument assigned above, so Label holds the
            // translation once the constructor ends.
            Label = MessagesMap.Current[_translationKey];
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();

            // Label's private setter raises no notification, so PropertyChanged is raised here by
            // hand.
            Label = MessagesMap.Current[_translationKey];
            OnPropertyChanged(nameof(Label));
        }
    }
}
