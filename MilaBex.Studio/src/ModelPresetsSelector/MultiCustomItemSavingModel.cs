/*
 * Saves custom items for a fixed set of categories, deciding per category from the temporary
 * status that TemporaryCustomItemUtil reports for its transferable group type. Every status query
 * is recomputed from the registry and context on each call, so results reflect the state at that
 * moment rather than a snapshot. Stashed-but-not-worn categories can be saved in bulk as new
 * items, optionally together with one worn temporary group. Save instead takes an explicit save
 * type per category and returns what happened to each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing;
using MilaBex.Studio.Thumbnail;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class MultiCustomItemSavingModel
    {
        private readonly CustomItemRegistry _customItemRegistry;
        private readonly Context _context;
        /// <summary>
        /// Copied to an array at construction, so later changes to the caller's sequence do not
        /// affect it; its order sets the order of saves and of reported statuses.
        /// </summary>
        private readonly CustomItemCategoryModel[] _customItemSavingCategories;
        public IReadOnlyCollection<CustomItemCategoryModel> CustomItemSavingCategories => _customItemSavingCategories;

        public MultiCustomItemSavingModel(CustomItemRegistry customItemRegistry, Context context, IEnumerable<CustomItemCategoryModel> customItemSavingCategories)
        {
            _customItemRegistry = customItemRegistry;
            _context = context;
            _customItemSavingCategories = customItemSavingCategories.ToArray();
        }

        /// <summary>
        /// Lazily yields categories whose temporary item is a stashed one that is not the selected
        /// model. For example, a stashed item whose resource name or revision differs from the
        /// active group's is yielded. Categories with no status fail the null-conditional test and
        /// are skipped.
        /// </summary>
        private IEnumerable<CustomItemCategoryModel> IterateStashedButNotWorn()
        {
            foreach (var customItemSavingCategory in _customItemSavingCategories)
            {
                var status =
                    TemporaryCustomItemUtil.GetTemporaryCustomItemStatus(_customItemRegistry, _context,
                        customItemSavingCategory.TransferableGroupType);
                if (status?.CustomItemShownAsTemporary is TemporaryCustomItemUtil.StashedCustomItem &&
                    status.CustomItemModelIsSelected == false)
                {
                    yield return customItemSavingCategory;
                }
            }
        }

        public bool CheckStashedButNotWornExists()
        {
            // Any stops at the first match, so statuses are only computed until one
            // stashed-but-not-worn category is found.
            return IterateStashedButNotWorn().Any();
        }

        public bool CheckStashedOrSpecifiedWornTemporaryExists(string wornTemporaryTransferableGroupType)
        {
            var wornTransferableGroupStatus =
                TemporaryCustomItemUtil.GetTemporaryCustomItemStatus(_customItemRegistry, _context, wornTemporaryTransferableGroupType);

            // Stashed 存在チェック
            if (IterateStashedButNotWorn().Any())
            {
                return true;
            }

            // Any Worn 存在チェック
            return wornTransferableGroupStatus?.CustomItemShownAsTemporary is TemporaryCustomItemUtil.WornCustomItem;
        }

        /// <summary>
        /// Yields one pair per registered category, in order. The `is` test binds before `==
        /// false`, so the flag is false when the status is null or not worn, and true when the
        /// temporary item is a WornCustomItem.
        /// </summary>
        private IEnumerable<KeyValuePair<CustomItemCategoryModel, bool>> IterateTemporaryUpdateStatuses()
        {
            foreach (var customItemCategory in _customItemSavingCategories)
            {
                var status = TemporaryCustomItemUtil.GetTemporaryCustomItemStatus(_customItemRegistry, _context,
                    customItemCategory.TransferableGroupType);
                if (status?.CustomItemShownAsTemporary is TemporaryCustomItemUtil.WornCustomItem == false)
                {
                    // Wornだけ消えてる系はWornだけセーブ画面に出して助けます
                    yield return new KeyValuePair<CustomItemCategoryModel, bool>(customItemCategory, false);
                    continue;
                }

                yield return new KeyValuePair<CustomItemCategoryModel, bool>(customItemCategory, true);
            }
        }

        public KeyValuePair<CustomItemCategoryModel, bool>[] GetTemporaryUpdateStatuses()
        {
            return IterateTemporaryUpdateStatuses().ToArray();
        }

        public void SaveStashedAsNewItems()
        {
            foreach (var customItemSavingCategory in IterateStashedButNotWorn())
            {
                // Each stashed item is saved with tryOverwrite false, so it is stored as a new
                // item.
                CustomItemSaveUtil.SaveStashedCustomItem(_customItemRegistry,
                    customItemSavingCategory.TransferableGroupType, tryOverwrite: false);
            }
        }


        public void SaveStashedAndSpecifiedWornTemporaryAsNewItems(string wornTemporaryTransferableGroupType, Saving.VRoidCustomItemFileMetaData vroidCustomItemFileMetaData, IThumbnailProvider thumbnailProvider)
        {
            foreach (var customItemSavingCategory in IterateStashedButNotWorn())
            {
                CustomItemSaveUtil.SaveStashedCustomItem(_customItemRegistry,
                    customItemSavingCategory.TransferableGroupType, tryOverwrite: false);
            }

            // Worn Temporary なら状態観察して　Temporary なら移動　	
            var targetInfo = TemporaryCustomItemUtil.GetTemporaryCustomItemStatus(_customItemRegistry, _context, wornTemporaryTransferableGroupType);
            // The named group is saved by its group id, with the given metadata and thumbnail
            // provider, only when its temporary item is worn; a stashed or null status leaves it
            // unsaved.
            if (targetInfo?.CustomItemShownAsTemporary is TemporaryCustomItemUtil.WornCustomItem customItemTemporalWorn)
            {
                CustomItemSaveUtil.SaveCustomItem(_customItemRegistry, _context,
                    vroidCustomItemFileMetaData, customItemTemporalWorn.TransferableGroupInfo.Id, tryOverwrite: false, thumbnailProvider, null);
            }
        }

        public Dictionary<CustomItemCategoryModel, CustomItemSaveResult> Save(
            IReadOnlyDictionary<CustomItemCategoryModel, CustomItemSaveType> customItemCategoryToSaveTypes,
            Saving.VRoidCustomItemFileMetaData vroidCustomItemFileMetaData, IThumbnailProvider thumbnailProvider)
        {
            // 検証
            foreach (var customItemSaveInformation in _customItemSavingCategories)
            {
                if (!customItemCategoryToSaveTypes.ContainsKey(customItemSaveInformation))
                {
                    Debug.LogWarning(
                        $"Registered TransferableGroupType {customItemSaveInformation.TransferableGroupType} is not found in specified Dictionary");
                }
            }

            foreach (var customItemCategory in customItemCategoryToSaveTypes.Keys)
            {
                if (!_customItemSavingCategories.Contains(customItemCategory))
                {
                    Debug.LogWarning(
                        $"Specified TransferableGroupType {customItemCategory.TransferableGroupType} is not found in registered list");
                }
            }


            var dictionary = new Dictionary<CustomItemCategoryModel, CustomItemSaveResult>();
            // Iterating the registered list means unregistered map keys are never saved, and
            // registered categories absent from the map get no result entry.
            foreach (var customItemSaveCategory in _customItemSavingCategories)
            {
                if (!customItemCategoryToSaveTypes.TryGetValue(customItemSaveCategory, out var customItemSaveType))
                {
                    continue;
                }

                bool tryOverwrite;
                switch (customItemSaveType)
                {
                    case CustomItemSaveType.NewItem:
                        tryOverwrite = false;
                        break;

                    case CustomItemSaveType.Overwrite:
                        tryOverwrite = true;
                        break;

                    case CustomItemSaveType.NoSave:
                        // NoSave is recorded without calling the context or the registry.
                        dictionary.Add(customItemSaveCategory, CustomItemSaveResult.NoSave);
                        continue;

                    default:
                        // Any other enum value throws, which stops the loop and discards the
                        // results collected so far.
                        throw new ArgumentOutOfRangeException();
                }

                var transferableGroupId =
                    _context.GetTransferableGroupIdOfType(customItemSaveCategory.TransferableGroupType);
                // A category whose type has no group in the context is skipped with a warning and
                // gets no result entry.
                if (transferableGroupId == null)
                {
                    Debug.LogWarning(
                        $"TransferableGroupType {customItemSaveCategory.TransferableGroupType} is requested to save, but not found");
                    continue;
                }

                var result = CustomItemSaveUtil.SaveCustomItem(_customItemRegistry, _context,
                    vroidCustomItemFileMetaData, transferableGroupId, tryOverwrite, thumbnailProvider, null);

                // For an overwrite request, the boolean result separates a real overwrite (true)
                // from a fallback new item (false). For a new-item request the result is not
                // consulted and NewItem is recorded.
                if (tryOverwrite)
                {
                    if (result)
                    {
                        dictionary.Add(customItemSaveCategory, CustomItemSaveResult.Overwrite);
                    }
                    else
                    {
                        dictionary.Add(customItemSaveCategory, CustomItemSaveResult.TriedOverwriteButNewlyCreated);
                    }
                }
                else
                {
                    dictionary.Add(customItemSaveCategory, CustomItemSaveResult.NewItem);
                }
            }

            return dictionary;
        }
    }
}
