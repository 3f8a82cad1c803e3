using MilaBex.UI.View;
using Xamarin.Forms;
using Font = UnityEngine.Font;

namespace MilaBex.UI
{
    /// <summary>
    /// A labelled number row of a property panel; ValueFont is the font of the number.
    /// </summary>
    public class FloatSliderProperty : NumberInput
    {
        public static readonly BindableProperty ValueFontProperty = BindableProperty.Create(
            nameof(ValueFont), typeof(Font), typeof(FloatSliderProperty), null,
            propertyChanged: (sender, oldValue, newValue) => ((FloatSliderProperty)sender).NumberFont = (Font)newValue);

        public Font ValueFont { get => (Font)GetValue(ValueFontProperty); set => SetValue(ValueFontProperty, value); }
    }
}
