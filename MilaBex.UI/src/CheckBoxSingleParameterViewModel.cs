/*
 * Abstract view model for one float parameter with a check box: subclasses supply ModelValue,
 * which Value reads directly and writes only when the number differs. Label and fonts are fixed at
 * construction, with BindableResources.BoldFont used for both; Interactable, IsEnable and Value
 * notify through OnPropertyChanged when set.
 */
using UnityEngine;

namespace MilaBex.UI
{
    public abstract class CheckBoxSingleParameterViewModel : ViewModelBase
    {
        private float _value;
        public string Label { get; }

        public Font LabelFont { get; }
        public Font NumberFont { get; }

        private bool _interactable;
        public bool Interactable
        {
            get
            {
                return _interactable;
            }
            set
            {
                _interactable = value;
                OnPropertyChanged(nameof(Interactable));
            }
        }

        private bool _isEnable;
        public bool IsEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                _isEnable = value;
                OnPropertyChanged(nameof(IsEnable));
            }
        }

        protected abstract float ModelValue { set; get; }

        public float Value
        {
            // Reads the model, not the cached _value, so a change made to the model elsewhere
            // shows up on the next read without any notification.
            get => ModelValue;
            set
            {
                // Compares against the cached value and the model, so repeated bound writes of the
                // same value raise no notification.
                if (!Mathf.Approximately(_value, value) || !Mathf.Approximately(ModelValue, value))
                {
                    _value = value;
                    if (!Mathf.Approximately(ModelValue, value))
                    {
                        ModelValue = value;
                    }
                    OnPropertyChanged(nameof(Value));
                }
            }
        }

        /// <summary>
        /// Sets both flags through their setters, so two notifications are raised during
        /// construction.
        /// </summary>
        public CheckBoxSingleParameterViewModel(BindableResources resources, string label) : base(resources)
        {
            Label = label;
            Interactable = true;
            IsEnable = true;
            LabelFont = resources.BoldFont;
            NumberFont = resources.BoldFont;
        }
    }
}
