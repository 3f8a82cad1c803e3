namespace CyveZo.Common.Types.ModelVariant
{
    /// <summary>
    /// Names of the base model variants, as they appear inside blend shape keys.
    /// </summary>
    public static class ModelVariantType
    {
        public const string F00 = "F00";
        public const string M00 = "M00";
        public const string N00 = "N00";
    }
}
