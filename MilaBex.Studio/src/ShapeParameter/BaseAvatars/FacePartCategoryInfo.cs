/*
 * Defines the face part categories as translation-key constants and pairs each with an icon glyph,
 * reusing CategoryInfo from AccessoryPartCategoryInfo.
 */
using System.Collections.Generic;

namespace MilaBex.Studio.ShapeParameter.BaseAvatars
{
    /// <summary>
    /// パーツカテゴリの定数クラス。
    /// 他の訳語も増えるかもしれないので、enumにはしないことにする。
    /// </summary>
    internal static class FacePartCategoryInfo
    {
        public static readonly string Eye = "Common.Part.Eye";
        public static readonly string EyeBrow = "Common.Part.EyeBrow";
        public static readonly string EyeLash = "Common.Part.EyeLash";
        public static readonly string EyeLine = "Common.Part.Eyeline";
        public static readonly string Mouth = "Common.Part.Mouth";
        public static readonly string Faceline = "Common.Part.Faceline";
        /// <summary>
        /// ShapeParameterCategoryViewModel compares a category's translation key with this value to
        /// set IsExpression, so both strings must match exactly.
        /// </summary>
        public static readonly string Expression = "Common.Part.Expression";

        /// <summary>
        /// As with the accessory list, the array is built once and keeps these seven entries in
        /// this order.
        /// </summary>
        public static IReadOnlyCollection<CategoryInfo> AllCategories { get; } = new CategoryInfo[]
        {
            new CategoryInfo(Eye, "\ue039"),
            new CategoryInfo(EyeBrow, "\ue03a"),
            new CategoryInfo(EyeLash, "\ue03c"),
            new CategoryInfo(EyeLine, "\ue03b"),
            new CategoryInfo(Mouth, "\ue03e"),
            new CategoryInfo(Faceline, "\ue015"),
            new CategoryInfo(Expression, "\ue00b"),
        };
    }
}
