/*
 * Integer counterpart of the overriding float parameter. The node's own value is used when the
 * getter returns one, and the inherited value otherwise. Writing null through the setter returns
 * the node to inheriting. The minimum, maximum and toggleable flag are set once at construction.
 */
using System;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public sealed class OverridingIntParameterViewModel : OverridingParameterViewModelBase
    {
        private readonly Func<int?> _getter;
        private readonly Func<int> _parentGetter;
        private readonly Action<int?> _setter;

        public int MinValue { get; private set; }
        public int MaxValue { get; private set; }

        public int Value
        {
            get
            {
                // The minimum stands in for the value while the validator fails.
                if (!validator()) return MinValue;
                return _getter() ?? _parentGetter();
            }
            set
            {
                if (!validator()) return;
                // Exact comparison against the effective value, so an equal write, including one
                // that matches the inherited value, does nothing.
                if (Value == value) return;

                // No notification is raised here; Value is raised only by the IsOverriding setter
                // and NotifyUpdated.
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

                // Enabling the override seeds it with the inherited value.
                if (value)
                    _setter(_parentGetter());
                else
                    _setter(null);

                OnPropertyChanged(nameof(Value));
            }
        }

        public bool Toggleable { get; private set; }

        public OverridingIntParameterViewModel(BindableResources resources, string translationKey, Func<bool> validator, Func<int?> getter, Func<int> parentGetter, Action<int?> setter, int minValue, int maxValue, bool toggleable) : base(resources, translationKey, validator)
        {
            _getter = getter;
            _parentGetter = parentGetter;
            _setter = setter;
            MinValue = minValue;
            MaxValue = maxValue;
            Toggleable = toggleable;
        }

        public override void NotifyUpdated()
        {
            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(IsOverriding));
        }
    }
}
