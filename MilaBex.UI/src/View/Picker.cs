/*
 * A Toggle that acts as one option of a value picker: each instance holds its own Value, and
 * several instances can share one ActiveValue, usually through a two-way binding. OnValueChanged
 * turns the toggle on exactly when ActiveValue equals Value. OnPropertyChanged sends user changes
 * of IsOn back by writing ActiveValue. It also catches changes of SelectedColor or Colors to keep
 * Colors.selectedColor in step.
 */
using Mux.Markup;
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed class Picker : Toggle
    {
        /// <summary>
        /// Two-way by default, so a write from OnPropertyChanged reaches the bound source and,
        /// through it, any other picker bound to the same source.
        /// </summary>
        public static readonly BindableProperty ActiveValueProperty = BindableProperty.Create("ActiveValue", typeof(object), typeof(Picker), default, BindingMode.TwoWay, null, OnValueChanged);

        public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(object), typeof(Picker), default, BindingMode.OneWay, null, OnValueChanged);

        public static readonly BindableProperty DeselectableProperty = BindableProperty.Create("Deselectable", typeof(bool), typeof(Picker), false, BindingMode.OneWay);

        public static readonly BindableProperty DeselectValueProperty = BindableProperty.Create("DeselectValue", typeof(object), typeof(Picker), default, BindingMode.OneWay);

        public object ActiveValue
        {
            get => GetValue(ActiveValueProperty);
            set => SetValue(ActiveValueProperty, value);
        }

        public object Value
        {
            get => GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public bool Deselectable
        {
            get => (bool) GetValue(DeselectableProperty);
            set => SetValue(DeselectableProperty, value);
        }

        public object DeselectValue
        {
            get => GetValue(DeselectValueProperty);
            set => SetValue(DeselectValueProperty, value);
        }

        /// <summary>
        /// When set, replaces the selected colour of Colors, whichever of the two is set first.
        /// </summary>
        public static readonly BindableProperty SelectedColorProperty = BindableProperty.Create("SelectedColor", typeof(UnityEngine.Color?), typeof(Picker), null);

        public UnityEngine.Color? SelectedColor
        {
            get => (UnityEngine.Color?) GetValue(SelectedColorProperty);
            set => SetValue(SelectedColorProperty, value);
        }

        protected override void OnPropertyChanged(string name)
        {
            base.OnPropertyChanged(name);

            // Colors is copied, changed and assigned back as a whole. Reassigning raises this
            // method again with name Colors, but the colours now match, so that call falls through
            // and returns at the IsOn test.
            if ((name == nameof(Colors) || name == nameof(SelectedColor)) && SelectedColor is UnityEngine.Color selectedColor && Colors.selectedColor != selectedColor)
            {
                var colors = Colors;
                colors.selectedColor = selectedColor;
                Colors = colors;
                return;
            }

            if (name != nameof(IsOn))
            {
                return;
            }

            // Example: pickers with Value 1 and 2 share ActiveValue 1, and turning on picker 2
            // sets ActiveValue to 2; if the binding carries that to picker 1, its OnValueChanged
            // turns it off. Turning picker 1 off while it is selected either writes DeselectValue,
            // if Deselectable, or switches it back on.
            if (Equals(ActiveValue, Value))
            {
                if (Deselectable)
                {
                    if (IsOn)
                    {
                        return;
                    }

                    ActiveValue = DeselectValue;
                    return;
                }

                if (!IsOn)
                {
                    IsOn = true;
                }
            }
            else if (IsOn)
            {
                ActiveValue = Value;
            }
        }

        private static void OnValueChanged(BindableObject sender, object oldValue, object newValue)
        {
            var picker         = (Picker) sender;
            var isSelectedThis = Equals(picker.ActiveValue, picker.Value);
            if (picker.IsOn != isSelectedThis)
            {
                picker.IsOn = isSelectedThis;
            }
        }
    }
}
