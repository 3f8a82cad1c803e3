/*
 * Holds four edit keys for a skin color modifier, shadow, main and highlight colors plus a disable
 * flag, which cannot change after Create or CreateDefaultWithPrefix builds them. With prefix
 * "Skin" the default suffixes give "Skin_ShadowColor", "Skin_MainColor", "Skin_HighlightColor" and
 * "Skin_SkinColorDisableFlag".
 */
namespace CyveZo.TransferableGenerator.Definition
{
    public sealed class SkinColorModifierEditDef
    {
        public readonly string shadowColorEditKey;
        public readonly string mainColorEditKey;
        public readonly string highlightColorEditKey;
        public readonly string disableFlagEditKey;

        private SkinColorModifierEditDef(string shadowColorEditKey, string mainColorEditKey, string highlightColorEditKey, string disableFlagEditKey)
        {
            this.shadowColorEditKey = shadowColorEditKey;
            this.mainColorEditKey = mainColorEditKey;
            this.highlightColorEditKey = highlightColorEditKey;
            this.disableFlagEditKey = disableFlagEditKey;
        }

        /// <summary>
        /// No key is checked, so null or repeated keys are stored as given.
        /// </summary>
        public static SkinColorModifierEditDef Create(string shadowColorEditKey, string mainColorEditKey, string highlightColorEditKey, string disableFlagEditKey)
        {
            return new SkinColorModifierEditDef(shadowColorEditKey, mainColorEditKey, highlightColorEditKey, disableFlagEditKey);
        }

        public static SkinColorModifierEditDef CreateDefaultWithPrefix(string prefix)
        {
            return Create(
                prefix + "_ShadowColor",
                prefix + "_MainColor",
                prefix + "_HighlightColor",
                prefix + "_SkinColorDisableFlag"
            );
        }
    }
}
