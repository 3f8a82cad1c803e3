/*
 * Data for one selectable preset: the transferable group to apply, its thumbnail source, its price
 * and badge flags, and its library identifiers.
 */
using UnityEngine;
using MilaBex.UI.Util;
using CyveZo;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.Editing;
using TransferableGroupThumbnailTextureSource = MilaBex.UI.TextureSource.TransferableGroupThumbnailTextureSource;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class PresetModel
    {
        public TransferableGroupThumbnailTextureSource preview;
        public string transferableGroupId;
        /// <summary>
        /// PresetOptionViewModel treats zero as free, showing the free label and setting its
        /// zero-coin flags.
        /// </summary>
        public int priceInCoin;
        /// <summary> セット商品か(全身用プリセットで使用) </summary>
        public bool isSetItem;
        /// <summary> セットに含まれるアイテム数(全身用プリセットで使用) </summary>
        public int setCount;
        /// <summary> 入手済みか(全身用プリセットで使用) </summary>
        public bool isPurchased;
        /// <summary> 無料か(全身用プリセットで使用) </summary>
        public bool isTakeFree;
        /// <summary> 特別な商品か(全身用プリセットで使用) </summary>
        public bool isSpecial;
        /// <summary> 新着バッジを一ヶ月間表示するか(全身用プリセットで使用) </summary>
        public bool isNewItem;
        /// <summary> "入手済み"バッジの表示に使用。マイアセットにあるかどうか。 </summary>
        public bool isOwned;
        /// <summary> ライブラリ上のモデルID </summary>
        public string itemId;
        /// <summary> ライブラリ上のモデル名 </summary>
        public string resourceName;

        /// <summary>
        /// Only the group id and library identifiers are set here; preview, price and every flag
        /// keep their defaults (null, 0, false) until assigned.
        /// </summary>
        public PresetModel(string transferableGroupId, string itemId, string resourceName)
        {
            this.transferableGroupId = transferableGroupId;
            this.itemId = itemId;
            this.resourceName = resourceName;
        }
    }
}
