/*
 * Base class for float parameters. It wraps an abstract value and an abstract checked flag, which
 * subclasses back with storage of their choice, in public properties for binding. Each setter
 * skips the write and the notification when the value would not change. UpdateValue lets a caller
 * force bindings to re-read both values.
 */
using MilaBex.UI;
using UnityEngine;
using MilaBex.Studio.Engine;

namespace MilaBex.Studio.TextureEditor.Color.ViewModel
{
    public abstract class FloatViewModelBase : ViewModelBase, IParameterViewModel
    {
        protected readonly Engine.Model engine;

        public abstract string TranslatedDisplayName { get; }
        public float Value
        {
            get => FilteredValue;
            set
            {
                // Mathf.Approximately treats values within a tiny float epsilon as equal, so
                // rounding noise from a slider does not issue a write.
                if (Mathf.Approximately(FilteredValue, value))
                {
                    return;
                }

                FilteredValue = value;
                OnPropertyChanged();
            }
        }
        protected abstract float FilteredValue { get; set; }
        public abstract bool IsCheckEnabled { get; }
        public bool IsChecked
        {
            get => FilteredIsChecked;
            set
            {
                if (FilteredIsChecked == value)
                {
                    return;
                }

                FilteredIsChecked = value;
                OnPropertyChanged();
            }
        }

        protected abstract bool FilteredIsChecked { get; set; }
        public abstract bool IsValid { get; }
        public void UpdateValue() { OnPropertyChanged(nameof(Value)); OnPropertyChanged(nameof(IsChecked)); }

        public FloatViewModelBase(BindableResources resources, Engine.Model engine)
            : base(resources)
        {

            this.engine = engine;
        }
    }
}
