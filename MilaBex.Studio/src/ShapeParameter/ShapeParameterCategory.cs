/*
 * Groups shape parameters under one translated category with an icon, and also holds the
 * transferable type and group type the category belongs to. The name is resolved from the current
 * message map in the constructor. It is resolved again whenever UpdateTranslatedDisplayName is
 * called, which ShapeParameterCategoryViewModel does on a language change.
 */
using System.Collections.Generic;
using System.Linq;

namespace MilaBex.Studio.ShapeParameter
{
    /// <summary>大塊として分類されるシェイプパラメータ群</summary>
    public sealed class ShapeParameterCategory
    {
        /// <summary>シェイプパラメータ</summary>
        private readonly IShapeParameter[] _parameters;

        /// <summary>備忘録</summary>
        private readonly string _transferableGroupType;

        /// <summary>備忘録</summary>
        private readonly string _transferableType;

        /// <summary>翻訳キー</summary>
        internal string TranslationKey { get; }

        /// <summary>表示名、翻訳後</summary>
        internal string TranslatedDisplayName { get; private set; }

        /// <summary>アイコン名</summary>
        internal string IconDisplayName { get; }


        /// <summary>シェイプパラメータ</summary>
        internal IEnumerable<IShapeParameter> Parameters => _parameters;

        /// <summary>備忘録</summary>
        internal string TransferableGroupType => _transferableGroupType;

        /// <summary>備忘録</summary>
        internal string TransferableType => _transferableType;

        internal ShapeParameterCategory(
            string translationKey, 
            string iconDisplayName, 
            IEnumerable<IShapeParameter> parameters,
            string transferableType, 
            string transferableGroupType)
        {
            TranslationKey = translationKey;
            IconDisplayName = iconDisplayName;
            // ToArray takes a snapshot, so later changes to the passed sequence do not affect the
            // category; an empty sequence gives an empty category.
            _parameters = parameters.ToArray();
            _transferableType = transferableType;
            _transferableGroupType = transferableGroupType;
            // Resolved once here; after a language switch the name stays stale until
            // UpdateTranslatedDisplayName runs.
            TranslatedDisplayName = MilaBex.UI.MessagesMap.Current[TranslationKey];
        }

        public void UpdateTranslatedDisplayName()
        {
            TranslatedDisplayName = MilaBex.UI.MessagesMap.Current[TranslationKey];
        }
    }
}
