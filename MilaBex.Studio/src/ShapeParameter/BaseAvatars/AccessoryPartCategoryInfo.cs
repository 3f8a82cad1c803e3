/*
 * Defines the accessory part categories as translation-key constants and pairs each with an icon
 * glyph in AllCategories. It uses the CategoryInfo class declared here, which FacePartCategoryInfo
 * also reuses.
 */
using System.Collections.Generic;

namespace MilaBex.Studio.ShapeParameter.BaseAvatars
{
    /// <summary>
    /// パーツカテゴリの定数クラス。
    /// 他の訳語も増えるかもしれないので、enumにはしないことにする。
    /// </summary>
    internal static class AccessoryPartCategoryInfo
    {
        public static readonly string Glasses = "Common.Part.Glasses";
        public static readonly string AnimalEar = "Common.Part.AnimalEar";
        public static readonly string Horns = "Common.Part.Horns";
        public static readonly string Hat = "Common.Part.Hat";
        public static readonly string HeadPhone = "Common.Part.HeadPhone";

        /// <summary>
        /// Created once in the static initializer, so every access returns the same five entries in
        /// this order.
        /// </summary>
        public static IReadOnlyCollection<CategoryInfo> AllCategories { get; } = new CategoryInfo[]
        {
            new CategoryInfo(Glasses, "\ue047"),
            new CategoryInfo(AnimalEar, "\ue049"),
            new CategoryInfo(Horns, "\ue048"),
            new CategoryInfo(Hat, "\ue04a"),
            new CategoryInfo(HeadPhone, "\ue04b"),
        };
    }

    /// <summary>
    /// カテゴリの名称とアイコンを保持するクラス
    /// </summary>
    internal sealed class CategoryInfo
    {
        /// <summary>カテゴリの名称(多言語対応キー)</summary>
        public string Name { get; }

        /// <summary>カテゴリのアイコン</summary>
        public string Icon { get; }

        /// <summary>
        /// Both values are fixed at construction; there are no setters.
        /// </summary>
        public CategoryInfo(string name, string icon)
        {
            Name = name;
            Icon = icon;
        }
    }
}
