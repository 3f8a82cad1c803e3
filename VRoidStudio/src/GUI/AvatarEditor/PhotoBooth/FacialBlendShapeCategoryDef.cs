/*
 * Holds a category's display name key and the facial blend shape definitions grouped under it for
 * one slider.
 */
using System.Collections.Generic;
using System.Linq;

namespace VRoidStudio.GUI.AvatarEditor.PhotoBooth
{
    /// <summary>
    /// 表情の、スライダー集約カテゴリ定義のもろもろ
    /// </summary>
    internal class FacialBlendShapeCategoryDef
    {
        /// <summary>
        /// 表示名キー
        /// </summary>
        private string displayName;
        public string DisplayName => this.displayName;

        /// <summary>
        /// 表情定義のリスト
        /// </summary>
        public List<FacialBlendShapeDef> BlendShapeDefs { get; }

        public FacialBlendShapeCategoryDef(string displayName, IEnumerable<FacialBlendShapeDef> blendShapeDefs)
        {
            this.displayName = displayName;
            // ToList copies the sequence, so later changes to the caller's collection do not reach
            // this list.
            this.BlendShapeDefs = blendShapeDefs.ToList();
        }
    }
}
