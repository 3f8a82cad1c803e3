/*
 * Edits an enum parameter with the same inherit-or-override storage as the other overriding
 * parameters. It exposes the parameter both as a value and as a position in a fixed item list that
 * subclasses pass in, where each item pairs an enum value with a translated label. Reading Index
 * maps the current value to its item. Writing Index maps an item back to a value and routes
 * through Value, so one set of notifications covers both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public class OverridingEnumParameterViewModel<T> : OverridingParameterViewModelBase
        where T : struct, Enum
    {
        public abstract class ItemBase
        {
            private readonly string _translationKey;

            public readonly T enumValue;

            public string TranslatedDisplayName => MessagesMap.Current[_translationKey];

            public ItemBase(string translationKey, T value)
            {
                _translationKey = translationKey;
                enumValue = value;
            }
        }

        private readonly ItemBase[] _items;

        private readonly Func<T?> _getter;
        private readonly Func<T> _parentGetter;
        private readonly Action<T?> _setter;

        public IEnumerable<ItemBase> Items => _items;

        public T Value
        {
            get
            {
                if (!validator()) return default;
                return _getter() ?? _parentGetter();
            }
            set
            {
                if (!validator()) return;
                // Comparing against the effective value means that setting the inherited value
                // while not overriding writes nothing.
                if (Equals(Value, value)) return;

                _setter(value);
                OnPropertyChanged(nameof(Value));
                OnPropertyChanged(nameof(Index));
                OnPropertyChanged(nameof(IsOverriding));
            }
        }

        public int Index
        {
            get
            {
                if (!validator()) return 0;
                var currentValue = Value;
                // A value with no matching item gets -1 from FindIndex, which is clamped to 0, so
                // the first item is shown.
                return Mathf.Clamp(Array.FindIndex(_items, item => Equals(item.enumValue, currentValue)), 0, _items.Length);
            }
            set
            {
                if (!validator()) return;
                // Out-of-range indices are ignored instead of being written.
                if (!(0 <= value && value < _items.Length)) return;
                Value = _items[value].enumValue;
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

                // Turning the override on copies the inherited value, so the shown value stays the
                // same.
                if (value)
                    _setter(_parentGetter());
                else
                    _setter(null);

                OnPropertyChanged(nameof(Value));
            }
        }

        protected OverridingEnumParameterViewModel(BindableResources resources, string translationKey, Func<bool> validator, Func<T?> getter, Func<T> parentGetter, Action<T?> setter, IEnumerable<ItemBase> items) : base(resources, translationKey, validator)
        {
            // The items are copied into an array once, so later changes to the passed sequence
            // have no effect.
            _items = items.ToArray();
            _getter = getter;
            _parentGetter = parentGetter;
            _setter = setter;
        }

        public override void NotifyUpdated()
        {
            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(Index));
        }
    }
}
