namespace MilaBex.UI.View
{
    /// <summary>
    /// Text styles of a label; LabelTransformBase maps each to a font size, line height and weight.
    /// </summary>
    public enum Typography
    {
        TitleL,
        TitleM,
        TitleS,
        TitleXS,
        TitleXXS,
        BodyM,
        CaptionM,
        BodyS,
        CaptionS
    }
}
