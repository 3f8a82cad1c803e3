namespace CyveZo.Common.SpecificTypes
{
    /// <summary>
    /// The values are implicit and may be saved, so only add new members at the end.
    /// </summary>
    public enum CrossSection
    {
        Diamond,    // ひし形
        Triangle,   // 三角
        UnfilledTriangle,   // 中抜き三角
        Flat,   // 平たい
        Triangle2,  // 三角
        UnfilledTriangle2,  // 中抜き三角
        UnfilledTriangleCompatibleWithTriangle, // Triangle との互換性のために用意した中抜き三角
    }
}
