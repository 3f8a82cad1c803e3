/*
 * A generic enum parameter for list-style controls. A fixed item list maps positions to enum
 * values, and both Value and Index read and write through the caller's delegates, each guarded by
 * the validator. Index is derived from Value on every read, so NotifyUpdated raises both names. On
 * a language change, every item looks up its display name again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.UI;

namespace MilaBex.Studio.HairEditor.DesignEditor.Parameter.ViewModel
{
    public class EnumParameterViewModel<T> : ParameterViewModelBase where T : struct, Enum
    {
        public abstract class ItemBase
        {
            public string TranslatedDisplayName { get; private set; }

            public readonly T enumValue;

            private readonly string _translationKey;

            public ItemBase(string translationKey, T value)
            {
                _translationKey = translationKey;
                enumValue = value;
                TranslatedDisplayName = MessagesMap.Current[_translationKey];
            }

            public void UpdateTranslatedDisplayName() => TranslatedDisplayName = MessagesMap.Current[_translationKey];
        }

        private readonly ItemBase[] _items;
        private readonly System.Func<T> _getter;
        private readonly Action<T> _setter;

        public IEnumerable<ItemBase> Items => _items;

        public T Value
        {
            // Returns default(T), the enum's zero value, when the validator fails.
            get => validator() ? _getter() : default;

            set
            {
                if (!validator()) return;
                // An equal value skips the setter. The setter raises no property change itself, so
                // views learn of the change through NotifyUpdated.
                if (Equals(Value, value)) return;
                _setter(value);
            }
        }

        public int Index
        {
            get
            {
                if (!validator()) return 0;

                var currentValue = Value;
                // FindIndex returns -1 when no item holds the value, and the clamp turns that into
                // 0, so the first item is shown.
                return Mathf.Clamp(Array.FindIndex(_items, item => Equals(item.enumValue, currentValue)), 0, _items.Length);
            }

            set
            {
                if (!validator()) return;
                // Out-of-range positions are ignored; with six items, -1 or 6 does nothing.
                if (value < 0 || value >= _items.Length) return;
                Value = _items[value].enumValue;
            }
        }

        protected EnumParameterViewModel(BindableResources resources,
                                         string translationKey,
                                         System.Func<bool> validator,
                                         System.Func<T> getter,
                                         Action<T> setter,
                                         IEnumerable<ItemBase> items) : base(resources, translationKey, validator)
        {
            // ToArray copies the sequence once, so later changes to the passed collection do not
            // change this list.
            _items = items.ToArray();
            _getter = getter;
            _setter = setter;
        }

        protected override void OnUpdateLanguage()
        {
            base.OnUpdateLanguage();
            foreach (var item in _items)
            {
                item.UpdateTranslatedDisplayName();
                OnPropertyChanged("item.TranslatedDisplayName");
            }
        }

        public override void NotifyUpdated()
        {
            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(Index));
        }
    }
}
