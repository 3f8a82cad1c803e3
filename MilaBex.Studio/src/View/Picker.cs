/*
 * A Toggle that works like a single radio button: it holds its own Value and compares it with a
 * shared ActiveValue. A change to either value recomputes IsOn, and a change to IsOn is reconciled
 * back, so the state and the values stay consistent.
 */
using System.Collections.Generic;
using Mux.Markup;
using Xamarin.Forms;

namespace MilaBex.Studio.View
{
    /// <summary>
    /// Toggle that returns IsOn == true if ActiveValue == Value.
    /// Turning it on sets ActiveValue to Value.
    /// </summary>
    public sealed class Picker<T> : Toggle
    {
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create
        (
            propertyName: "ActiveValue",
            returnType: typeof(T),
            declaringType: typeof(Picker<T>),
            defaultValue: default(T),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: OnValueChanged
        );

        public T ActiveValue
        {
            get => (T) GetValue(ActiveValueProperty);
            set => SetValue(ActiveValueProperty, value);
        }

        public static readonly BindableProperty ValueProperty = BindableProperty.Create
        (
            propertyName: "Value",
            returnType: typeof(T),
            declaringType: typeof(Picker<T>),
            defaultValue: default(T),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnValueChanged
        );

        public T Value
        {
            get => (T) GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Runs for changes to both ActiveValue and Value. The guard skips writes to IsOn that
        /// would change nothing.
        /// </summary>
        private static void OnValueChanged(BindableObject sender, object oldValue, object newValue)
        {
            var picker = (Picker<T>) sender;
            var isOn = EqualityComparer<T>.Default.Equals(picker.ActiveValue, picker.Value);

            if (picker.IsOn != isOn)
                picker.IsOn = isOn;
        }

        protected override void OnPropertyChanged(string name)
        {
            base.OnPropertyChanged(name);

            if (name != nameof(IsOn))
                return;

            // When this picker already holds the active value it cannot be switched off, because
            // IsOn snaps back to true. Otherwise, turning it on writes Value into ActiveValue:
            // with ActiveValue 2 and Value 5, switching on gives ActiveValue 5. Switching off in
            // that case is left alone.
            if (EqualityComparer<T>.Default.Equals(ActiveValue, Value))
            {
                if (!IsOn) IsOn = true;
            }
            else
            {
                if (IsOn) ActiveValue = Value;
            }
        }
    }
}
