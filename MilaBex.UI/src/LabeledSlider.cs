/*
 * Adds LabelColor to FloatSliderProperty.
 */
using Mux.Markup;
using Xamarin.Forms;
using Color = UnityEngine.Color;

namespace MilaBex.UI
{
    /// <summary>
    /// A labelled number row whose label takes LabelColor.
    /// </summary>
    public sealed class LabeledSlider : FloatSliderProperty
    {
        /// <summary>
        /// Looks up the label by the name _labelText on each change. The white default is never
        /// pushed, because the callback runs only when the value changes.
        /// </summary>
        public static readonly BindableProperty LabelColorProperty = BindableProperty.Create(
            nameof(LabelColor), typeof(Color), typeof(LabeledSlider), Color.white,
            propertyChanged: (sender, oldValue, newValue) => ((LabeledSlider)sender).FindByName<Text>("_labelText").Color = (Color)newValue);

        public Color LabelColor { get => (Color)GetValue(LabelColorProperty); set => SetValue(LabelColorProperty, value); }
    }
}
