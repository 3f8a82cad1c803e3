/*
 * Builds LocalizedString values that label the hair editor's bone groups, procedural groups and
 * strands, and brush groups and strands. Each factory fills in a fixed localization key and an
 * English fallback, and passes the optional user-defined string straight through. The Unindexed
 * variants use one constant key for each kind. The Indexed variants append the index to both the
 * key and the fallback, so every numbered item gets a key of its own.
 */
using CyveZo.Protobuf;

namespace CyveZo.Common
{
    public static class HairLocalizationKeyUtil
    {
        /// <summary>
        /// Key and fallback are constants here. userDefinedString defaults to null and is stored as
        /// given, so a caller that omits it gets a LocalizedString with only the key and fallback
        /// set.
        /// </summary>
        public static LocalizedString CreateHairBoneGroupUnindexed(string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = "Model.HairEditor.HairBoneGroup",
                FallbackString = "Hair Bone Group",
            };
        }
        
        /// <summary>
        /// Like the other Unindexed factories, this one has the same shape and differs only in its
        /// key and fallback text.
        /// </summary>
        public static LocalizedString CreateProceduralHairGroupUnindexed(string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = "Model.HairEditor.ProceduralHairGroup",
                FallbackString = "Procedural Hair Group",
            };
        }
        
        public static LocalizedString CreateProceduralHairStrandUnindexed(string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = "Model.HairEditor.ProceduralHairStrand",
                FallbackString = "Procedural Hair Strand",
            };
        }
        
        public static LocalizedString CreateBrushHairGroupUnindexed(string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = "Model.HairEditor.BrushHairGroup",
                FallbackString = "Brush Hair Group",
            };
        }
        
        public static LocalizedString CreateBrushHairStrandUnindexed(string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = "Model.HairEditor.BrushHairStrand",
                FallbackString = "Brush Hair Strand",
            };
        }
        
        /// <summary>
        /// The index is formatted into the key after a colon and into the fallback after a space.
        /// For example, index 3 gives key Model.HairEditor.HairBoneGroupIndexed:3 and fallback Hair
        /// Bone Group 3. Negative indexes are not rejected and appear with their minus sign.
        /// </summary>
        public static LocalizedString CreateHairBoneGroupIndexed(int index, string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = $"Model.HairEditor.HairBoneGroupIndexed:{index}",
                FallbackString = $"Hair Bone Group {index}",
            };
        }
        
        public static LocalizedString CreateProceduralHairGroupIndexed(int index, string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = $"Model.HairEditor.ProceduralHairGroupIndexed:{index}",
                FallbackString = $"Procedural Hair Group {index}",
            };
        }

        public static LocalizedString CreateProceduralHairStrandIndexed(int index, string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = $"Model.HairEditor.ProceduralHairStrandIndexed:{index}",
                FallbackString = $"Procedural Hair Strand {index}",
            };
        }

        public static LocalizedString CreateBrushHairGroupIndexed(int index, string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = $"Model.HairEditor.BrushHairGroupIndexed:{index}",
                FallbackString = $"Brush Hair Group {index}",
            };
        }

        /// <summary>
        /// Like the other Indexed factories, this one puts the index in both strings; only the
        /// BrushHairStrandIndexed prefix and the fallback wording differ.
        /// </summary>
        public static LocalizedString CreateBrushHairStrandIndexed(int index, string userDefinedString = null)
        {
            return new LocalizedString
            {
                UserDefinedString = userDefinedString,
                LocalizationKey = $"Model.HairEditor.BrushHairStrandIndexed:{index}",
                FallbackString = $"Brush Hair Strand {index}",
            };
        }
    }
}
