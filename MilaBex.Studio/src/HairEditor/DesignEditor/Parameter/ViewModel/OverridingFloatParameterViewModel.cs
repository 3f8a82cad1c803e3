/*
 * Edits a float parameter that a node inherits or overrides. The getter returns the node's own
 * value or null, the parent getter returns the inherited value, and the setter writes an override,
 * with null meaning inherit. The range, the number of displayed decimal digits and a toggleable
 * flag are fixed at construction and only exposed.
 */
using System;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class OverridingFloatParameterViewModel : OverridingParameterViewModelBase
    {
        private readonly Func<float?> _getter;
        private readonly Func<float> _parentGetter;
        private readonly Action<float?> _setter;

        public float MinValue { get; private set; }
        public float MaxValue { get; private set; }
        public int NumberDecimalDigits { get; private set; }

        public float Value
        {
            get
            {
                // While the validator fails, the minimum is reported in place of a stored value.
                if (!validator()) return MinValue;
                return _getter() ?? _parentGetter();
            }
            set
            {
                if (!validator()) return;
                // Mathf.Approximately treats values within a tiny float tolerance as equal, so no
                // write happens for them.
                if (Mathf.Approximately(Value, value)) return;

                // Raises no change itself; Value notifications come only from the IsOverriding
                // setter and NotifyUpdated.
                _setter(value);
            }
        }

        public override bool IsOverriding
        {
            get
            {
                if (!validator()) return false;
                return _getter() != null;
            }
            set
            {
                if (!validator()) return;
                if (IsOverriding == value) return;

                // Enabling the override copies the inherited value in, so the shown value is
                // unchanged.
                if (value)
                    _setter(_parentGetter());
                else
                    _setter(null);

                OnPropertyChanged(nameof(Value));
            }
        }

        public bool Toggleable { get; private set; }

        public OverridingFloatParameterViewModel(BindableResources resources, string translationKey, Func<bool> validator, Func<float?> getter, Func<float> parentGetter, Action<float?> setter, float minValue, float maxValue, int numberDecimalDigits, bool toggleable) : base(resources, translationKey, validator)
        {
            _getter = getter;
            _parentGetter = parentGetter;
            _setter = setter;
            MinValue = minValue;
            MaxValue = maxValue;
            NumberDecimalDigits = numberDecimalDigits;
            Toggleable = toggleable;
        }

        public override void NotifyUpdated()
        {
            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(IsOverriding));
        }
    }
}
