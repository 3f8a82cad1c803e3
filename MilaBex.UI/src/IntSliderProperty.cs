namespace MilaBex.UI
{
    /// <summary>
    /// A labelled whole-number row of a property panel.
    /// </summary>
    public sealed class IntSliderProperty : FloatSliderProperty
    {
        public IntSliderProperty()
        {
            NumberDecimalDigits = 0;
        }
    }
}
