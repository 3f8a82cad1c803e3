/*
 * Displays a labeled float parameter. Label and Value are one-way bindable properties that default
 * to an empty string and 0, so values flow from the bound source into the view but never back, and
 * InitializeComponent builds the layout in the constructor.
 */
using UnityEngine;
using Xamarin.Forms;

namespace MilaBex.UI.View
{
    public sealed partial class SingleParameterTransform : Mux.Markup.RectTransform
    {
        public static readonly BindableProperty LabelProperty =
            BindableProperty.Create(
                nameof(Label),
                typeof(string),
                typeof(SingleParameterTransform),
                "",
                BindingMode.OneWay
            );

        public static readonly BindableProperty ValueProperty = BindableProperty.Create(
            nameof(Value),
            typeof(float),
            typeof(SingleParameterTransform),
            0f,
            BindingMode.OneWay
        );

        public SingleParameterTransform() => InitializeComponent();

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public float Value
        {
            get => (float)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }
    }
}
