/*
 * Preset category data: the preset list, the types it conflicts with, fallback groups, custom-item
 * saving switches and color overwrite hints. Helpers read its custom items from a registry and its
 * fallbacks as pairs.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Common.Types;
using CyveZo.Editing;
using AddCustomItemModel = MilaBex.Studio.ModelPresetsSelector.AddCustomItemModelBase;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class PresetCategoryModel : CategoryModel
    {
        public PresetModel[] presets;
        public AddCustomItemModel addCustomItem; // 新規カスタムアイテムの追加用カスタムアイテムを生成します。カスタムアイテム非対応プリセットでは使われない想定です
        public string[] transferableTypes;
        public bool isRemovable;
        public string[] conflictingTransferableTypes;
        public Fallback[] fallbacks;
        /// <summary> カスタムアイテムへの保存時にボーントランスフォームを差分保存しないかどうか。デフォルトは差分保存を行う状態。 </summary>
        public bool preserveBoneTransformParameter;
        /// <summary> カスタムアイテムへの保存時にBaseSkinを基準に色を差分保存しないかどうか。デフォルトは差分保存を行う状態。 </summary>
        public bool preserveColor;

        /// <summary>
        /// Each entry maps a color path to a group type and key; PresetOptionViewModel reads the
        /// current color at that type and key when the preset is selected.
        /// </summary>
        public KeyValuePair<IColorPath, ColorSelection.Model.TransferableGroupTypeAndKey>[] colorOverwriteHints = new KeyValuePair<IColorPath, ColorSelection.Model.TransferableGroupTypeAndKey>[0];

        public PresetCategoryModel()
        {
            // Arrays default to empty; addCustomItem stays null unless set.
            presets = new PresetModel[0];
            addCustomItem = null;
            transferableTypes = new string[0];
            conflictingTransferableTypes = new string[0];
            fallbacks = new Fallback[0];
        }

        public IReadOnlyList<FileCustomItemModel> GetCustomItems(CustomItemRegistry customItemRegistry)
        {
            return customItemRegistry.GetFileCustomItemModelsOfType(transferableGroupType);
        }

        public KeyValuePair<string, string>[] GetFallbacksForCustomModel()
        {
            // Hair-set group types get no fallbacks at all.
            if (TransferableGroupType.HairSetTransferableGroupTypes.Contains(transferableGroupType))
            {
                return new KeyValuePair<string, string>[0];
            }

            return fallbacks.Select(fallback =>
                new KeyValuePair<string, string>(fallback.transferableGroupType, fallback.transferableGroupId)).ToArray();
        }

        public struct Fallback
        {
            public string transferableGroupType;
            public string transferableGroupId;
        }
    }
}
