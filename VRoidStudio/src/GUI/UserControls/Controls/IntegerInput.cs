/*
 * Holds a whole number behind a text field: a finished edit parses the text in the current culture
 * into Number, and the field's text is then rewritten from Number.
 */
using System.Globalization;
using Mux.Markup;
using Xamarin.Forms;

namespace VRoidStudio.GUI.UserControls.Controls
{
    /// <summary>
    /// A field for a whole number. An edit that does not parse shows Number again.
    /// </summary>
    public sealed class IntegerInput : RectTransform
    {
        public static readonly BindableProperty NumberProperty = BindableProperty.Create(
            nameof(Number), typeof(int), typeof(IntegerInput), 0, BindingMode.TwoWay,
            propertyChanged: (sender, oldValue, newValue) => ((IntegerInput)sender).ShowNumber());

        public int Number { get => (int)GetValue(NumberProperty); set => SetValue(NumberProperty, value); }

        /// <summary>
        /// Begins at "0" to match Number's default, for which no change event fires.
        /// </summary>
        private readonly Mux.Markup.InputField _field = new Mux.Markup.InputField { ContentType = UnityEngine.UI.InputField.ContentType.IntegerNumber, Text = "0" };

        public IntegerInput()
        {
            var text = new Mux.Markup.Text();
            _field.SetBinding(Mux.Markup.InputField.TextComponentProperty, new Binding(nameof(text.Body), source: text));
            _field.OnEndEdit += value =>
            {
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.CurrentCulture, out var number)) Number = number;
                // Needed even after a good parse: "007" gives 7, which raises no change if Number
                // is already 7, so only this call shows "7"; text that fails to parse, like "",
                // shows the old Number again.
                ShowNumber();
            };
            Add(text);
            Add(_field);
        }

        private void ShowNumber() => _field.Text = Number.ToString(CultureInfo.CurrentCulture);
    }
}
