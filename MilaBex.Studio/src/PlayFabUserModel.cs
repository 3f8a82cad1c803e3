/*
 * Loads the store catalog and the player's inventory from PlayFab and turns whitelisted items that
 * exist in the local asset catalog into preset models with price, ownership, new and special
 * flags. LoadCatalogAndInventory drives the rebuild: catalog, then inventory with the coin
 * balance, then UpdateInventoryAndCatalog. That step fills the tag sets and catalog map, flattens
 * set bundles, prices presets and regenerates presetCategories. Purchase runs a guarded PlayFab
 * order chain, and the skip flag swaps loading for free presets read straight from the asset
 * catalog. Most of the file is static slider tables and the face, hair, clothing and body category
 * trees that reference them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using PlayFab;
using VRoid.App;
using VRoid.App.PlayFab;
using VRoid.App.Shop;
using MilaBex.Studio.ColorSelection.Model;
using MilaBex.Studio.ModelPresetsSelector;
using MilaBex.UI.Messages;
using MilaBex.UI.TextureSource;
using CyveZo.AssetStorage;
using CyveZo.Common.TransferableTypes;
using PF = PlayFab.ClientModels;
using ClothingAddCustomItemModel = MilaBex.Studio.ModelPresetsSelector.ClothingAddCustomItemModel;
using DefaultAddCustomItemModel = MilaBex.Studio.ModelPresetsSelector.DefaultAddCustomItemModel;

namespace MilaBex.Studio
{
	public sealed partial class PlayFabUserModel
	{
		/// <summary>
		/// Only catalog items whose ItemId starts with a whitelisted prefix become presets. This
		/// prefix is always whitelisted.
		/// </summary>
		private const string normalItemPrefix = "caldatra/VRoidMobile/";
		/// <summary>
		/// This prefix is whitelisted only when dummy items are enabled by the debug flag or by the
		/// account.
		/// </summary>
		private const string dummyItemPrefix = "caldatra/dummy/";

		/// <summary>
		/// When set, catalog loading skips PlayFab and every asset becomes a free, owned preset,
		/// and Purchase throws.
		/// </summary>
		private readonly bool _skipPlayfabPurchase;
		/// <summary>
		/// When set, dummy items are always whitelisted, but LoadCatalogAndInventory throws. So
		/// this flag only works with code paths that never load the catalog.
		/// </summary>
		private readonly bool _forceEnableDummyItemsForDebug;
		/// <summary>
		/// Written only by the EnableDummyItemsByAccount setter, which keeps the whitelist in step
		/// with it.
		/// </summary>
		private bool _enableDummyItemsByAccount;

		/// <summary>
		/// Coin balance in the "PA" virtual currency. TryGetValue writes 0 here when the inventory
		/// has no "PA" entry, so a failed load also zeroes the balance.
		/// </summary>
		public int coin;
		public Dictionary<string, PresetModel> transferableGroupIdToPreset;
		public Dictionary<string, PresetCategoryModelCollection> presetCategories;
		/// <summary>
		/// Built once in the constructor and wrapped read-only; keyed by clothing group type, each
		/// value lists that type's slider models.
		/// </summary>
		public readonly ReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]> clothingCombinedBlendshapeParameterModels;

		/// <summary>
		/// Guards against starting a second Purchase while one is running. Every exit path of
		/// Purchase must reset it, or all later purchases throw.
		/// </summary>
		private bool _isPurchasing;
		/// <summary>
		/// Maps each set's ItemId to the flattened ids of its non-set leaf items, nested sets
		/// included. Plain items have no entry.
		/// </summary>
		private readonly Dictionary<string, HashSet<string>> _itemIdToBundledItemIds;
		/// <summary>
		/// Every catalog item by ItemId, sets included. It is filled before flattening so bundled
		/// ids can be resolved, and read again by pricing and ownership.
		/// </summary>
		private readonly Dictionary<string, PF.CatalogItem> _itemIdToCatalogItem;
		/// <summary>
		/// Preset arrays per category key: ItemClass on the PlayFab path, the asset entry's group
		/// type offline. GetCategoryPresets, EnsurePresetPreview and
		/// GetTransferableGroupIdToPresetModel all read it.
		/// </summary>
		private readonly Dictionary<string, PresetModel[]> _categoryToPresetModels;
		/// <summary>
		/// These four dictionaries are cleared on every catalog reload but never filled here.
		/// </summary>
		private readonly Dictionary<string, bool> _itemIdToPurchased;
		private readonly Dictionary<string, bool> _itemIdToTakeFree;
		private readonly Dictionary<string, bool> _itemIdToOffSale;
		private readonly Dictionary<string, bool> _itemIdToSpecial;
		/// <summary>
		/// ItemIds from the most recent inventory; cleared and refilled on each catalog rebuild.
		/// </summary>
		private readonly HashSet<string> _inventoryItemIds;
		/// <summary>
		/// Ids of plain items tagged TakeFree, OffSale and Special respectively; sets are never
		/// added to these three.
		/// </summary>
		private readonly HashSet<string> _takeFreeItemIds;
		private readonly HashSet<string> _offSaleItemIds;
		private readonly HashSet<string> _specialItemIds;
		/// <summary>
		/// Ids tagged "NewItem". Unlike the other tag sets, this one collects set items as well as
		/// plain items.
		/// </summary>
		private readonly HashSet<string> _newItemIds;

		/// <summary>
		/// Public and replaceable. Preset builds read its AssetCatalog, and each preview is created
		/// with the instance that is current at that time.
		/// </summary>
		public IAssetStorage assetStorage;

		/// <summary>
		/// Setting this rebuilds the prefix whitelist at once. Presets already built are filtered
		/// again only on the next catalog load.
		/// </summary>
		public bool EnableDummyItemsByAccount
		{
			get => _enableDummyItemsByAccount;
			set
			{
				_enableDummyItemsByAccount = value;
				UpdateItemPrefixWhitelist();
			}
		}
		/// <summary>
		/// Starts empty, but the constructor fills it before anything reads it.
		/// </summary>
		private string[] _itemPrefixWhitelist = new string[0];

		/// <summary>
		/// Only sets flags and empty caches and makes no request, so presets stay empty until a
		/// load runs.
		/// </summary>
		public PlayFabUserModel(IAssetStorage assetStorage, bool skipPlayfabPurchase, bool forceEnableDummyItemsForDebug)
		{
			this.assetStorage = assetStorage;

			_skipPlayfabPurchase = skipPlayfabPurchase;
			_forceEnableDummyItemsForDebug = forceEnableDummyItemsForDebug;
			// Runs first so the whitelist reflects both flags from the start. Changing
			// EnableDummyItemsByAccount later rebuilds it.
			UpdateItemPrefixWhitelist();

			// Both public views start empty, so the customizable-category getters return empty
			// lists until a preset build runs.
			transferableGroupIdToPreset = new Dictionary<string, ModelPresetsSelector.PresetModel>();
			presetCategories = new Dictionary<string, PresetCategoryModelCollection>();
			// Built once per instance from static tables. Localized names are read from
			// Messages.Current at this moment and do not follow later language changes.
			clothingCombinedBlendshapeParameterModels =
				new ReadOnlyDictionary<string, CombinedBlendShapeParameterModel[]>(
					GetClothingCombinedBlendShapeParameterModels());

			// Each cache is created once and afterwards only cleared and refilled, so these
			// readonly references never change.
			_itemIdToBundledItemIds = new Dictionary<string, HashSet<string>>();
			_itemIdToCatalogItem = new Dictionary<string, PF.CatalogItem>();
			_categoryToPresetModels = new Dictionary<string, PresetModel[]>();
			_itemIdToPurchased = new Dictionary<string, bool>();
			_itemIdToTakeFree = new Dictionary<string, bool>();
			_itemIdToOffSale = new Dictionary<string, bool>();
			_itemIdToSpecial = new Dictionary<string, bool>();
			_inventoryItemIds = new HashSet<string>();
			_takeFreeItemIds = new HashSet<string>();
			_offSaleItemIds = new HashSet<string>();
			_specialItemIds = new HashSet<string>();
			_newItemIds = new HashSet<string>();
		}

		/// <summary>
		/// Rebuilds the allowed ItemId prefixes from the two flags. The debug flag and the account
		/// flag each enable dummy items on their own.
		/// </summary>
		private void UpdateItemPrefixWhitelist()
		{
			// Example: debug flag false and account flag true gives both prefixes; both false
			// gives only the normal prefix.
			if (_forceEnableDummyItemsForDebug || _enableDummyItemsByAccount)
			{
				_itemPrefixWhitelist = new[] {normalItemPrefix, dummyItemPrefix};
			}
			else
			{
				_itemPrefixWhitelist = new[] {normalItemPrefix};
			}
		}

		/// <summary>
		/// Flattens all categories into one map keyed by transferableGroupId. If two presets share
		/// an id, the one visited last wins.
		/// </summary>
		public Dictionary<string, PresetModel> GetTransferableGroupIdToPresetModel()
		{
			// Builds a fresh dictionary on every call, so a returned map does not change when
			// later loads rebuild _categoryToPresetModels.
			var result = new Dictionary<string, PresetModel>();
			foreach (var presetModels in _categoryToPresetModels.Values)
			{
				foreach (var presetModel in presetModels)
				{
					result[presetModel.transferableGroupId] = presetModel;
				}
			}
			return result;
		}

		/// <summary>
		/// Only the "N00" collection exists. Callers that loop over presetCategories.Values
		/// therefore see one collection.
		/// </summary>
		private Dictionary<string, PresetCategoryModelCollection> GetPresetCategories()
		{
			// Builds all four root trees anew on each call. Every tree calls GetCategoryPresets,
			// so this must follow the fill of _categoryToPresetModels.
			return new Dictionary<string, PresetCategoryModelCollection>
			{
				{
					"N00",
					new PresetCategoryModelCollection(GetNeutralFacePresets(),
						GetNeutralHairPresets(), GetNeutralClothingPresets(),
						GetNeutralBodyPresets())
				}
			};
		}

		/// <summary>
		/// 必ず _itemIdToCatalogItem がセットされた後に呼ぶことが前提。
		/// </summary>
		private int GetPresetPriceInCoin(PF.CatalogItem catalogItem)
		{
			// A plain item costs its own "PA" price. The indexer throws KeyNotFoundException when
			// the item has no "PA" price.
			if (!IsSetItem(catalogItem))
			{
				// Example: a plain item priced 300 in "PA" returns 300 whether or not it is owned.
				return (int) catalogItem.VirtualCurrencyPrices["PA"];
			}
			// A take-free set costs nothing, whatever its contents cost.
			if (IsTakeFree(catalogItem))
			{
				return 0;
			}

			// Every set that reaches pricing must have at least one non-set leaf. A set whose
			// contents are all nested sets with no leaves has no entry, and this throws.
			if (!_itemIdToBundledItemIds.TryGetValue(catalogItem.ItemId, out var bundledItemIds))
			{
				// Reached for a set whose flattening found no leaf. The exception propagates
				// through the preset build to LoadCatalogAndInventory, which reports it through
				// onError.
				throw new InvalidOperationException("Could not find bundledItemIds: " + catalogItem.ItemId);
			}

			// A set costs the sum of its leaves not yet owned. Example: a set of A (100) and B
			// (200) where A is owned costs 200. If both are owned it costs 0.
			int result = 0;
			foreach (var bundledItemId in bundledItemIds)
			{
				// bundledItemとしてsetが含まれることもありえるので_itemIdToCatalogItemに見つからないことはありえるが、その値のsetの値段は足し算したくないので、見つからなかったときは0としたい
				if (_itemIdToCatalogItem.TryGetValue(bundledItemId, out var bundledCatalogItem))
				{
					// For a plain leaf, IsOwned comes down to IsPurchased or IsTakeFree, so a
					// take-free leaf adds nothing to the set price.
					if (!IsOwned(bundledCatalogItem))
					{
						result += (int) bundledCatalogItem.VirtualCurrencyPrices["PA"];
					}
				}
			}

			return result;
		}

		/// <summary>
		/// "New" requires the NewItem tag. A plain item then stays new until purchased. A set stays
		/// new until fully owned, and a take-free set stays new even when owned.
		/// </summary>
		private bool IsNewItem(PF.CatalogItem catalogItem)
		{
			if (!_newItemIds.Contains(catalogItem.ItemId))
			{
				return false;
			}

			if (!IsSetItem(catalogItem))
			{
				return !IsPurchased(catalogItem);
			}
			return !IsOwned(catalogItem) || IsTakeFree(catalogItem);
		}

		/// <summary>
		/// Plain items are owned when bought or take-free. A set is owned when bought or take-free
		/// itself, or when every flattened leaf is.
		/// </summary>
		private bool IsOwned(PF.CatalogItem catalogItem)
		{
			// Checked first, so a set that passes IsPurchased or IsTakeFree itself is owned
			// without looking at its leaves.
			if (IsPurchased(catalogItem) || IsTakeFree(catalogItem))
			{
				return true;
			}

			if (!IsSetItem(catalogItem))
			{
				// A plain item that fails both checks is not owned; only sets go on to the leaf
				// test.
				return false;
			}

			// Assumes every set has an entry in _itemIdToBundledItemIds and every leaf id is in
			// _itemIdToCatalogItem. A missing key throws KeyNotFoundException.
			return _itemIdToBundledItemIds[catalogItem.ItemId]
				.All(bundledItemId =>
				{
					var bundledCatalogItem = _itemIdToCatalogItem[bundledItemId];
					return IsPurchased(bundledCatalogItem) || IsTakeFree(bundledCatalogItem);
				});
		}

		/// <summary>
		/// A set item is recognized only by a non-null Bundle.
		/// </summary>
		private static bool IsSetItem(PF.CatalogItem catalogItem)
		{
			return catalogItem.Bundle != null;
		}

		/// <summary>
		/// セットアイテムでなければ 0 を返す。
		/// </summary>
		private int GetSetCount(PF.CatalogItem catalogItem)
		{
			// Counts flattened leaf items, so nested sets add their leaves and not themselves.
			// Example: set S holds A and set T (B, C), so the count is 3.
			if (!IsSetItem(catalogItem))
			{
				return 0;
			}

			if (!_itemIdToBundledItemIds.TryGetValue(catalogItem.ItemId, out var bundledItemIds))
			{
				throw new InvalidOperationException("Could not find bundledItemIds: " + catalogItem.ItemId);
			}

			return bundledItemIds.Count;
		}

		private static string GetResourceName(PF.CatalogItem catalogItem)
		{
			return catalogItem.ItemId; // CatalogのItemIdはAssetCatalogのResourceNameと同一のものを使用している
		}

		private static string GetCategory(PF.CatalogItem catalogItem)
		{
			// ItemClass is the category key, so it must equal a TransferableGroupType constant for
			// GetCategoryPresets to accept it. Presets under any other class stay in
			// _categoryToPresetModels but are never reached through the category trees.
			return catalogItem.ItemClass;
		}

		/// <summary>
		/// Rebuilds all catalog state. The order matters: the tag sets and catalog map first, then
		/// inventory, then bundle flattening (which looks ids up in the catalog map), then presets
		/// (which need all of these).
		/// </summary>
		private void UpdateInventoryAndCatalog(IEnumerable<PF.CatalogItem> catalogItems, IReadOnlyCollection<PF.ItemInstance> userInventory)
		{
			// Only the id maps and tag sets are cleared here. The inventory set is cleared just
			// before it is refilled, and the bundle map inside UpdateItemIdToBundledItemIds.
			_itemIdToTakeFree.Clear();
			_itemIdToPurchased.Clear();
			_itemIdToOffSale.Clear();
			_itemIdToSpecial.Clear();
			_itemIdToCatalogItem.Clear();
			_takeFreeItemIds.Clear();
			_offSaleItemIds.Clear();
			_specialItemIds.Clear();
			_newItemIds.Clear();

			// catalogItems is enumerated here, again in flattening and again in the preset build,
			// so it must yield the same items each time.
			foreach (var catalogItem in catalogItems)
			{
				// IncludeAllItemsを指定した場合 BundledItems を取れないため、 Bundle が取れなかった ItemId は使わないことにする
				// IsSetItem は Bundle を参照しているため、IncludeAllItems を指定した場合 Bundled Item は IsSetItem(bundledItem) == false になってしまう
				if (!IsSetItem(catalogItem))
				{
					// Tags are read only for plain items. A set counts as take-free, off-sale or
					// special only through the rules in IsOwned and pricing, never through its own
					// tags.
					if (catalogItem.Tags.Contains("TakeFree"))
					{
						_takeFreeItemIds.Add(catalogItem.ItemId);
					}
					if (catalogItem.Tags.Contains("OffSale"))
					{
						_offSaleItemIds.Add(catalogItem.ItemId);
					}

					if (catalogItem.Tags.Contains("Special"))
					{
						_specialItemIds.Add(catalogItem.ItemId);
					}
				}

				// NewItem is read for sets too, because IsNewItem has a separate rule for sets.
				if (catalogItem.Tags.Contains("NewItem"))
				{
					_newItemIds.Add(catalogItem.ItemId);
				}

				// A duplicate ItemId in the catalog overwrites the earlier entry.
				_itemIdToCatalogItem[catalogItem.ItemId] = catalogItem;
			}

			// Inventory is stored as a set of ItemIds, so owning several instances of an item
			// counts the same as owning one.
			_inventoryItemIds.Clear();
			foreach (var itemInstance in userInventory)
			{
				_inventoryItemIds.Add(itemInstance.ItemId);
			}

			// Must follow the catalog-map loop. The flattening indexes _itemIdToCatalogItem for
			// every bundled id and throws KeyNotFoundException if one is missing.
			UpdateItemIdToBundledItemIds(catalogItems);
			// Runs only if flattening succeeded. If flattening throws, no preset build starts: the
			// previous presets stay while the catalog maps already hold the new data.
			LoadPresetModelsWithPlayfab(catalogItems);
		}

		/// <summary>
		/// Clears the map and flattens every item. Plain items return at once and get no entry.
		/// </summary>
		private void UpdateItemIdToBundledItemIds(IEnumerable<PF.CatalogItem> catalogItems)
		{
			// Cleared first, so sets that left the catalog lose their entries.
			_itemIdToBundledItemIds.Clear();
			foreach (var item in catalogItems)
			{
				// Each top-level item starts with a fresh visited set. A cycle is only detected
				// within one item's own expansion.
				UpdateItemIdToBundledItemIds(item, item.ItemId, new HashSet<string>());
			}
		}

		/// <summary>
		/// Walks a set's contents depth first, adding non-set leaves under the top-level itemId,
		/// not under the nested set's own id.
		/// </summary>
		private void UpdateItemIdToBundledItemIds(PF.CatalogItem item, string itemId,
			HashSet<string> scannedItemIds)
		{
			// Checked before the set test, so reaching an id already visited in this expansion
			// throws.
			if (scannedItemIds.Contains(item.ItemId))
			{
				throw new Exception("(Item: " + item.ItemId+ "): reference cycles.");
			}
			// Plain items end the walk without an entry of their own; leaves are recorded by the
			// loop of the set that bundles them.
			if (!IsSetItem(item))
			{
				return;
			}

			// The set is marked before its children are visited. That is what makes a set that
			// contains itself, directly or through others, hit the cycle check.
			scannedItemIds.Add(item.ItemId);
			// Example: set S bundles leaf A and set T, and T bundles leaf B. Walking S records A,
			// recurses into T with itemId still S, and records B, so S maps to {A, B}. T gets its
			// own entry {B} when the outer loop reaches it.
			foreach (var bundledItemId in item.Bundle.BundledItems)
			{
				// Every bundled id must be in the catalog. Otherwise the indexer throws, and the
				// exception reaches onError through LoadCatalogAndInventory.
				var bundledCatalogItem = _itemIdToCatalogItem[bundledItemId];
				if (!IsSetItem(bundledCatalogItem))
				{
					// The leaf set is created on the first leaf, so a set with no leaves anywhere
					// gets no entry.
					if (!_itemIdToBundledItemIds.TryGetValue(itemId, out var bundledItemIds))
					{
						bundledItemIds = new HashSet<string>();
						_itemIdToBundledItemIds[itemId] = bundledItemIds;
					}

					// A HashSet, so a leaf reached through two paths is counted and priced once.
					bundledItemIds.Add(bundledItemId);
				}
				else
				{
					// Recurses with the top-level itemId and the shared visited set, so nested
					// leaves land in the outer set's entry.
					UpdateItemIdToBundledItemIds(bundledCatalogItem, itemId, scannedItemIds);
				}
			}
		}

		/// <summary>
		/// Offline path. It builds presets straight from the asset catalog, and every entry is
		/// free, owned and never new.
		/// </summary>
		private void UnsafeLoadPresetModelsWithoutPlayfab()
		{
			var catalog = assetStorage.AssetCatalog;
			// With no asset catalog, nothing is rebuilt and the previous presets and categories
			// stay as they were.
			if (catalog == null)
			{
				return; // Error...
			}

			// Keyed by resourceName with the group id as the value. ToDictionary throws if two
			// entries share a resourceName.
			var idToResourceName = catalog.TransferableGroupEntries
				.ToDictionary(pair => pair.resourceName, pair => pair.id);

			var transferableGroupTypeToPresetModelList = new Dictionary<string, List<PresetModel>>();
			// Each asset entry yields one preset, grouped per type in asset catalog order.
			foreach (var entry in catalog.TransferableGroupEntries)
			{
				var resourceName = entry.resourceName;
				// Offline, the asset entry's transferableGroupType is the category key, where the
				// PlayFab path uses ItemClass.
				var category = entry.transferableGroupType;

				// Always true here, because the lookup reads the same list the dictionary was
				// built from.
				if (idToResourceName.TryGetValue(resourceName, out var transferableGroupId))
				{
					if (!transferableGroupTypeToPresetModelList.TryGetValue(category, out var presetModels))
					{
						presetModels = new List<PresetModel>();
						transferableGroupTypeToPresetModelList[category] = presetModels;
					}

					// The resource name is also used as the item id, since there is no PlayFab
					// ItemId on this path.
					var presetModel = new PresetModel(transferableGroupId, resourceName, resourceName)
					{
						preview = new TransferableGroupThumbnailTextureSource(assetStorage, resourceName),
						priceInCoin = 0,
						isPurchased = true,
						isSetItem = false,
						isTakeFree = true,
						isOwned = true,
						setCount = 0,
					};

					presetModels.Add(presetModel);
				}
			}

			// Rebuilt only after the full list is collected, so a throw above leaves the old
			// categories in place.
			_categoryToPresetModels.Clear();
			foreach (var kvp in transferableGroupTypeToPresetModelList)
			{
				// ToArray keeps asset catalog order; unlike the PlayFab path, no ranking is
				// applied.
				_categoryToPresetModels[kvp.Key] = kvp.Value.ToArray();
			}

			// Refreshes both public views from the new arrays. Callers holding the old
			// dictionaries keep stale data.
			transferableGroupIdToPreset = GetTransferableGroupIdToPresetModel();
			presetCategories = GetPresetCategories();
		}

		/// <summary>
		/// Builds presets from PlayFab catalog items, keeping only items whose ItemId is also a
		/// resource in the asset catalog.
		/// </summary>
		private void LoadPresetModelsWithPlayfab(IEnumerable<PF.CatalogItem> catalogItems)
		{
			// Returning here leaves presets from the previous load in place, but the catalog and
			// ownership maps were already replaced by the caller.
			var catalog = assetStorage.AssetCatalog;
			if (catalog == null)
			{
				return; // Error...
			}

			// A duplicate resourceName makes ToDictionary throw, and through
			// UpdateInventoryAndCatalog that exception reaches onError.
			var idToResourceName = catalog.TransferableGroupEntries
				.ToDictionary(pair => pair.resourceName, pair => pair.id);

			var transferableGroupTypeToPresetModelList = new Dictionary<string, List<PresetModel>>();
			// Presets are grouped per category in catalog order, and that order is the tie-break
			// for the ranking below.
			foreach (var catalogItem in catalogItems)
			{
				// GetResourceName returns the ItemId, so the asset match below compares ItemIds
				// with resource names.
				var resourceName = GetResourceName(catalogItem);
				var category = GetCategory(catalogItem);

				// Catalog items with no matching asset resource are skipped entirely.
				if (idToResourceName.TryGetValue(resourceName, out var transferableGroupId))
				{
					// Off-sale sets are always hidden. An off-sale plain item still shows if the
					// user already owns it.
					if (IsOffSale(catalogItem) && (IsSetItem(catalogItem) || !IsOwned(catalogItem)))
					{
						// IsOffSaleのTransferableは表示しない
						continue;
					}

					// Ordinal-free StartsWith on the ItemId. Items outside every whitelisted
					// prefix never become presets.
					if (!_itemPrefixWhitelist.Any(prefix => resourceName.StartsWith(prefix)))
					{
						continue;
					}

					// presetModel となるのはリソースが AssetCatalog にある物だけにしたいのでここで分岐させています。
					if (!transferableGroupTypeToPresetModelList.TryGetValue(category, out var presetModels))
					{
						presetModels = new List<PresetModel>();
						transferableGroupTypeToPresetModelList[category] = presetModels;
					}

					// Pricing and ownership here read the maps filled earlier in
					// UpdateInventoryAndCatalog, so this method must run after them.
					var presetModel = new PresetModel(transferableGroupId, catalogItem.ItemId, resourceName)
					{
						preview = new TransferableGroupThumbnailTextureSource(assetStorage, resourceName),
						priceInCoin = GetPresetPriceInCoin(catalogItem),
						isPurchased = IsPurchased(catalogItem),
						isSetItem = IsSetItem(catalogItem),
						isTakeFree = IsTakeFree(catalogItem),
						isSpecial = IsSpecial(catalogItem),
						isNewItem = IsNewItem(catalogItem),
						isOwned = IsOwned(catalogItem),
						setCount = GetSetCount(catalogItem),
					};

					presetModels.Add(presetModel);
				}
			}

			// Cleared only after the loop, so an exception while pricing above leaves the previous
			// arrays untouched.
			_categoryToPresetModels.Clear();
			foreach (var kvp in transferableGroupTypeToPresetModelList)
			{
				// Ranks presets within each category, highest first: special and new is 4, special
				// is 3, new is 2, take-free and new is 1, everything else 0. Owned items never
				// rank above 1. OrderByDescending is stable, so ties keep catalog order.
				var categoryToOrderedPresetModels = kvp.Value.OrderByDescending(x =>
				{
					if (x.isOwned)
					{
						// An owned item ranks 1 only if it is both take-free and new. An owned
						// special item drops to the bottom with the others.
						return x.isTakeFree && x.isNewItem ? 1 : 0;
					}
					if (x.isSpecial && x.isNewItem)
					{
						return 4;
					}
					if (x.isSpecial)
					{
						return 3;
					}
					if (x.isNewItem)
					{
						return 2;
					}
					// Reached only by unowned, non-special, non-new items, so this always yields
					// 0.
					return x.isTakeFree && x.isNewItem ? 1 : 0;
				});
				// ToArray runs the sort once and stores the ordered result.
				_categoryToPresetModels[kvp.Key] = categoryToOrderedPresetModels.ToArray();
			}

			// Category trees are rebuilt from scratch, so presets reach the UI only through this
			// call.
			transferableGroupIdToPreset = GetTransferableGroupIdToPresetModel();
			presetCategories = GetPresetCategories();
		}

		/// <summary>
		/// The category must be a TransferableGroupType constant, or this throws ArgumentException.
		/// A valid category with no presets gives an empty array.
		/// </summary>
		private PresetModel[] GetCategoryPresets(string category)
		{
			if (!s_transferableGroupTypeSet.Contains(category))
			{
				throw new ArgumentException("Invalid category: " + category);
			}
			// Builds a new filtered array on every call and leaves the stored one unchanged.
			// Contains is a case-sensitive substring test, so "Initial" anywhere in the name drops
			// the preset.
			if (_categoryToPresetModels.TryGetValue(category, out var presetModels))
			{
				// Presets whose resource name contains "/V1/" or "Initial" are left out of every
				// category list, but they stay in transferableGroupIdToPreset.
				return presetModels
					.Where(preset => !(preset.resourceName.Contains("/V1/") || preset.resourceName.Contains("Initial")))
					.ToArray();
			}
			return new PresetModel[0];
		}

		/// <summary>
		/// Replaces every preset's preview with a new texture source from the current assetStorage,
		/// for example after assetStorage is swapped.
		/// </summary>
		public void EnsurePresetPreview()
		{
			// Assigns into the existing preset objects. The id map and the category arrays hold
			// the same objects, so they see the new previews without a rebuild.
			foreach (var presetModels in _categoryToPresetModels.Values)
			{
				foreach (var presetModel in presetModels)
				{
					presetModel.preview = new TransferableGroupThumbnailTextureSource(assetStorage, presetModel.resourceName);
				}
			}
		}

		/// <summary>
		/// One unit of each product from the "Products" catalog in a single order.
		/// </summary>
		private void StartPurchase(IEnumerable<string> productIds, Action<PF.StartPurchaseResult> onSucceeded,
			Action<PlayFabError> onError)
		{
			// Each id becomes one order line of quantity 1, so an id listed twice orders two
			// lines.
			PlayFabClientAPI.StartPurchase(new PF.StartPurchaseRequest
			{
				CatalogVersion = "Products",
				Items = productIds.Select(x => new PF.ItemPurchaseRequest {ItemId = x, Quantity = 1}).ToList()
			}, onSucceeded, onError);
		}

		private static void PayForPurchase(PF.StartPurchaseResult result, Action<PF.PayForPurchaseResult> onSucceeded,
			Action<PlayFabError> onError)
		{
			// Pays in "PA" through the provider that StartPurchase listed for that currency, using
			// the order id it returned.
			PlayFabClientAPI.PayForPurchase(new PF.PayForPurchaseRequest
			{
				OrderId = result.OrderId,
				Currency = "PA",
				ProviderName = result.PaymentOptions.Find(x => x.Currency == "PA").ProviderName
			}, onSucceeded, onError);
		}

		private static void ConfirmPurchase(string orderId, Action<PF.ConfirmPurchaseResult> onSucceeded,
			Action<PlayFabError> onError)
		{
			// Confirms the order created by StartPurchase; Purchase reports success only after
			// this step.
			PlayFabClientAPI.ConfirmPurchase(new PF.ConfirmPurchaseRequest {OrderId = orderId}, onSucceeded, onError);
		}

		private static void GetUserInventory(Action<PF.GetUserInventoryResult> onSucceeded, Action<PlayFabError> onError)
		{
			// The empty request asks for the signed-in player's own inventory and currency
			// balances.
			PlayFabClientAPI.GetUserInventory(new PF.GetUserInventoryRequest(), onSucceeded, onError);
		}

		/// <summary>
		/// Refreshes only the coin balance. A missing "PA" currency is reported as an error after
		/// coin has already been set to 0.
		/// </summary>
		public void LoadCoin(Action onSucceeded, Action<Exception> onError)
		{
			GetUserInventory(inventory =>
			{
				if (!inventory.VirtualCurrency.TryGetValue("PA", out coin))
				{
					onError(new Exception("Could not get virtual currency from inventory."));
					return;
				}
				onSucceeded();
			}, error => onError(new PlayFabErrorException(error)));
		}

		/// <summary>
		/// Success means the catalog, inventory, coin and presets were all rebuilt; a failed
		/// request arrives through onError as a PlayFabErrorException.
		/// </summary>
		public void LoadCatalogAndInventory(Action onSucceeded, Action<Exception> onError)
		{
			// The debug dummy flag cannot be combined with a catalog load; this throws
			// synchronously instead of calling onError.
			if (_forceEnableDummyItemsForDebug)
			{
				throw new Exception("Can not use this flag.");
			}

			if (_skipPlayfabPurchase)
			{
				// Completes synchronously when PlayFab is skipped, before this method returns.
				UnsafeLoadPresetModelsWithoutPlayfab();
				onSucceeded();
				return;
			}

			// The catalog is fetched before the inventory, and the coin balance is read from the
			// same inventory response that ownership is built from.
			PlayFabClientUtil.GetProductCatalogItems(catalog =>
			{
				GetUserInventory(inventory =>
				{
					// Runs before any rebuild, so on failure coin is 0 while the catalog maps and
					// presets keep their previous contents.
					if (!inventory.VirtualCurrency.TryGetValue("PA", out coin))
					{
						onError(new InvalidOperationException("Could not get virtual currency from inventory."));
						return;
					}

					// Exceptions from rebuilding (cycles, missing bundle ids, missing prices) go
					// to onError instead of escaping the PlayFab callback.
					try
					{
						UpdateInventoryAndCatalog(catalog.Catalog, inventory.Inventory);
					}
					catch (Exception e)
					{
						onError(e);
						return;
					}

					// Called outside the try, so an exception thrown by onSucceeded is not passed
					// to onError.
					onSucceeded();
				}, error => onError(new PlayFabErrorException(error)));
			}, error => onError(new PlayFabErrorException(error)));
		}

		/// <summary>
		/// Buys productIds with coins in four steps: fresh inventory check, start order, pay, then
		/// confirm. requestedPrice must equal the price the backend reports for the payment, or the
		/// order is not confirmed.
		/// </summary>
		public void Purchase(int requestedPrice, IEnumerable<string> productIds, Action<string> onSucceeded,
			Action<Exception> onError)
		{
			// Flag and re-entrancy errors are thrown synchronously. Every later failure is
			// reported through onError.
			if (_skipPlayfabPurchase)
			{
				throw new Exception("Can not use this flag.");
			}

			if (_isPurchasing)
			{
				// Thrown before _isPurchasing is set, so a rejected call leaves the running
				// purchase's state untouched.
				throw new Exception("Purchasing is running.");
			}

			// Set before the first request; each callback path below clears it once, before
			// calling onError or onSucceeded.
			_isPurchasing = true;

			// Shared error handler for each PlayFab step. It clears the busy flag before
			// reporting, so a failed purchase can be retried.
			void OnPlayFabError(PlayFabError error)
			{
				_isPurchasing = false;
				onError(new PlayFabErrorException(error));
			}

			GetUserInventory(userInventoryResult =>
			{
				// Ownership is checked against a fresh inventory, not the cached one, so items
				// bought since the last catalog load are caught.
				var inventoryItemIds = new HashSet<string>(userInventoryResult.Inventory.Select(x => x.ItemId));
				// If any product is already owned, the whole request is refused and nothing is
				// ordered.
				if (productIds.Any(inventoryItemIds.Contains))
				{
					// Cleared before reporting, as on every other failure path.
					_isPurchasing = false;
					// productIds is enumerated here, in Intersect, in the ownership check and
					// again when ordering, so it should be a stable collection rather than a
					// one-shot query.
					var requested = string.Join(", ", productIds);
					// Example: requesting A, B and C when B is owned reports "A, B, C" as
					// requested and "B" as already bought.
					var alreadyBought = string.Join(", ", productIds.Intersect(inventoryItemIds));
					onError(new Exception("You have already bought some of specified items.\n<requested>\n" + requested +
						"\n<already bought>\n" + alreadyBought));
					return;
				}

				StartPurchase(productIds, startPurchaseResult =>
				{
					PayForPurchase(startPurchaseResult, payForPurchaseResult =>
					{
						// Compares against the price the backend charged for this order. A
						// mismatch stops before ConfirmPurchase and reports WrongPriceException.
						if (requestedPrice != payForPurchaseResult.PurchasePrice)
						{
							_isPurchasing = false;
							onError(new WrongPriceException());
							return;
						}

						// Uses the order id from StartPurchase; a ConfirmPurchase failure resets
						// the flag through OnPlayFabError.
						ConfirmPurchase(startPurchaseResult.OrderId, confirmPurchaseResult =>
						{
							// The flag is cleared before onSucceeded, so the success handler may
							// start another purchase.
							_isPurchasing = false;
							// The cached inventory, coin balance and presets are not updated by
							// this method.
							onSucceeded(startPurchaseResult.OrderId);
						}, OnPlayFabError);
					}, OnPlayFabError);
				}, OnPlayFabError);
			}, OnPlayFabError);
		}

		/// <summary>
		/// Lists coin packs from the "Coins" catalog: items of class "PA" that bundle some "PA"
		/// currency, sorted by amount from smallest to largest.
		/// </summary>
		public static void GetCoinCatalogItems(Action<PF.CatalogItem[]> onSucceeded, Action<Exception> onError)
		{
			// Static and uses no instance state, so it works before any catalog load and ignores
			// the skip and dummy flags.
			PlayFabClientAPI.GetCatalogItems(new PF.GetCatalogItemsRequest {CatalogVersion = "Coins"}, result =>
			{
				// OrderBy is stable and ascending: packs holding 500, 100 and 1000 come out as
				// 100, 500, 1000, and equal amounts keep catalog order.
				onSucceeded(result.Catalog
					.Where(x =>
					{
						// Only items of class "PA" are candidates.
						if (x.ItemClass != "PA")
						{
							return false;
						}
						// Items with no bundle or no bundled currencies are filtered out here, so
						// the OrderBy below can index Bundle safely.
						var bundledVirtualCurrencies = x.Bundle?.BundledVirtualCurrencies;
						return bundledVirtualCurrencies != null && bundledVirtualCurrencies.ContainsKey("PA");
					})
					.OrderBy(x => x.Bundle.BundledVirtualCurrencies["PA"])
					.ToArray());
			}, error => onError(new PlayFabErrorException(error)));
		}

		/// <summary>
		/// Collects customizable categories from all four root trees of every collection. Distinct
		/// removes duplicates reached through shared subtrees.
		/// </summary>
		public List<CustomItemCategoryModel> GetCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				// The roots are walked in the order clothing, face, body, hair, which is the order
				// of the result before Distinct.
				foreach (var categoryModel in new[]
				{
					collection.clothingRootCategories, collection.faceRootCategories,
					collection.bodyRootCategories, collection.hairRootCategories
				})
				{
					GetCustomizableTransferableGroupTypesAux(categoryModel, result);
				}
			}
			// Distinct uses the default equality of CustomItemCategoryModel and keeps the first
			// occurrence in walk order.
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Same walk, restricted to the face tree.
		/// </summary>
		public List<CustomItemCategoryModel> GetFaceCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				GetCustomizableTransferableGroupTypesAux(collection.faceRootCategories, result);
			}
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Same walk, restricted to the body tree.
		/// </summary>
		public List<CustomItemCategoryModel> GetBodyCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				GetCustomizableTransferableGroupTypesAux(collection.bodyRootCategories, result);
			}
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Same walk over the whole hair tree, BaseHair included.
		/// </summary>
		public List<CustomItemCategoryModel> GetAllHairCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				GetCustomizableTransferableGroupTypesAux(collection.hairRootCategories, result);
			}
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Every hair category except BaseHair.
		/// </summary>
		public List<CustomItemCategoryModel> GetNonBaseHairCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				GetCustomizableTransferableGroupTypesAux(collection.hairRootCategories, result,
					transferableGroupType => transferableGroupType != "TransferableGroupType.N00.Level1.BaseHair");
			}
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Only the BaseHair category.
		/// </summary>
		public List<CustomItemCategoryModel> GetBaseHairCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				GetCustomizableTransferableGroupTypesAux(collection.hairRootCategories, result,
					transferableGroupType => transferableGroupType == "TransferableGroupType.N00.Level1.BaseHair");
			}
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Same walk, restricted to the clothing tree.
		/// </summary>
		public List<CustomItemCategoryModel> GetClothingCustomizableTransferableGroupTypes()
		{
			var result = new List<CustomItemCategoryModel>();
			foreach (var collection in presetCategories.Values)
			{
				GetCustomizableTransferableGroupTypesAux(collection.clothingRootCategories, result);
			}
			return result.Distinct().ToList();
		}

		/// <summary>
		/// Depth-first walk. A node is added if it is customizable, passes the predicate, and
		/// yields a non-null custom item model. The walk then continues into both halves of a
		/// parametric category and into its children.
		/// </summary>
		private void GetCustomizableTransferableGroupTypesAux(CategoryModel categoryModel,
			List<CustomItemCategoryModel> result, Func<string, bool> predicate = null)
		{
			// The predicate is tested only on customizable nodes. Children are still walked when a
			// parent is skipped.
			if (categoryModel.isCustomable)
			{
				if (predicate == null || predicate(categoryModel.transferableGroupType))
				{
					var customItemCategoryModel = categoryModel.CreateCustomItemCategoryModel();
					if (customItemCategoryModel != null)
					{
						result.Add(customItemCategoryModel);
					}
				}
			}

			// Tested separately from isCustomable, so a parametric node's halves are walked
			// whether or not the node itself was added.
			if (categoryModel is ParametricPresetCategoryModel parametricPresetCategoryModel)
			{
				// In the trees built here, only the preset halves set isCustomable in their
				// initializers, so a parametric entry contributes through its preset half.
				GetCustomizableTransferableGroupTypesAux(parametricPresetCategoryModel.parameterCategoryViewModel, result, predicate);
				GetCustomizableTransferableGroupTypesAux(parametricPresetCategoryModel.presetCategoryViewModel, result, predicate);
			}

			// Null children are allowed and simply end this branch.
			if (categoryModel.children != null)
			{
				foreach (var child in categoryModel.children)
				{
					GetCustomizableTransferableGroupTypesAux(child, result, predicate);
				}
			}
		}

		/// <summary>
		/// Every constant in TransferableGroupType. GetCategoryPresets rejects any category outside
		/// this set.
		/// </summary>
		private static readonly HashSet<string> s_transferableGroupTypeSet = new HashSet<string>(
			ConstantEnumeration.Enumerate<string>(typeof(TransferableGroupType)));

		/// <summary>
		/// Clothing slider tables keyed by group type. Each entry pairs a decreasing and an
		/// increasing blend shape for one slider, plus its translation key.
		/// </summary>
		private static Dictionary<string, CombinedBlendShapeParameterModel[]>
			GetClothingCombinedBlendShapeParameterModels()
		{
			// Each model takes the localized name, the first blend shape, the second blend shape
			// and the translation key, in that order. NeckAccessory holds ten sliders over the _01
			// and _02 shape families, and InnerTop holds two.
			var result = new Dictionary<string, CombinedBlendShapeParameterModel[]>
			{
				{
					"TransferableGroupType.N00.Level1.NeckAccessory",
					new[]
					{
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieNecklinePositionY,
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.YDown",
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.YUp",
							"Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieNecklinePositionY"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieNeckilnePositionSlide,
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.ZDown",
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.ZUp",
							"Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieNeckilnePositionSlide"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieNecklineWidth,
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.NeckNarrow",
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.NeckWide",
							"Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieNecklineWidth"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieKnotWidth,
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.RootNarrow",
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.RootWide",
							"Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieKnotWidth"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel
								.name._01AccessoryTieTieWidth,
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.WidthNarrow",
							"BlendShape_BlendShape.N00_007_01_Accessory_Tie.WidthWide",
							"Main.ModelEditor.Category.ParameterModel.name._01AccessoryTieTieWidth"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._02AccessoryTiePositionY,
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.YDown",
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.YUp",
							"Main.ModelEditor.Category.ParameterModel.name._02AccessoryTiePositionY"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._02AccessoryTiePositionSlide,
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.ZDown",
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.ZUp",
							"Main.ModelEditor.Category.ParameterModel.name._02AccessoryTiePositionSlide"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._02AccessoryTieNecklineWidth,
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.NeckNarrow",
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.NeckWide",
							"Main.ModelEditor.Category.ParameterModel.name._02AccessoryTieNecklineWidth"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._02AccessoryTieTightenRightLoop,
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.RingShortR",
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.RingLongR",
							"Main.ModelEditor.Category.ParameterModel.name._02AccessoryTieTightenRightLoop"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name._02AccessoryTieTightenLeftLoop,
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.RingShortL",
							"BlendShape_BlendShape.N00_007_02_Accessory_Tie.RingLongL",
							"Main.ModelEditor.Category.ParameterModel.name._02AccessoryTieTightenLeftLoop"),
					}
				},
				{
					"TransferableGroupType.N00.Level1.InnerTop",
					new[]
					{
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name.BodySuitNeckWidth,
							"BlendShape_BlendShape.N00_010_01_Onepiece.NeckNarrowX",
							"BlendShape_BlendShape.N00_010_01_Onepiece.NeckSpreadX",
							"Main.ModelEditor.Category.ParameterModel.name.BodySuitNeckWidth"),
						new CombinedBlendShapeParameterModel(
							Messages.Current.Main.ModelEditor.Category.ParameterModel.name.BodySuitNeckThickness,
							"BlendShape_BlendShape.N00_010_01_Onepiece.NeckNarrowZ",
							"BlendShape_BlendShape.N00_010_01_Onepiece.NeckSpreadZ",
							"Main.ModelEditor.Category.ParameterModel.name.BodySuitNeckThickness"),
					}
				},
			};
			return result;
		}

		/// <summary>
		/// Static sections are built once at type load, so their names come from Messages.Current
		/// at that time. The same instances are shared by several categories below.
		/// </summary>
		private static readonly ParameterSection s_eyeSectionPart1 =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level2.EyeSurrounding",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeSizeX,
					"Level2Eye_EyeSizeXShrink", "Level2Eye_EyeSizeX",
					"Main.ModelEditor.Category.ParameterModel.name.EyeSizeX"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeSizeY,
					"Level2Eye_EyeSizeYShrink", "Level2Eye_EyeSizeY",
					"Main.ModelEditor.Category.ParameterModel.name.EyeSizeY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyePosY,
					"Level2Eye_EyePosDown", "Level2Eye_EyePosUp",
					"Main.ModelEditor.Category.ParameterModel.name.EyePosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyePosX,
					"Level2Eye_EyePosIn", "Level2Eye_EyePosOut",
					"Main.ModelEditor.Category.ParameterModel.name.EyePosX"));

		/// <summary>
		/// Shares the EyeSurrounding group type with s_eyeSectionPart1 and
		/// s_eyeShapeSexualitySection. Each category chooses which of these to include.
		/// </summary>
		private static readonly ParameterSection s_eyeSurroundingSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level2.EyeSurrounding",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeRotate,
					"Level2Eye_EyeRotateInner", "Level2Eye_EyeRotateOuter",
					"Main.ModelEditor.Category.ParameterModel.name.EyeRotate"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeInsidePosY,
					"Level2EyeSurrounding_EyeInsideDown", "Level2EyeSurrounding_EyeInsideUp",
					"Main.ModelEditor.Category.ParameterModel.name.EyeInsidePosY"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeInsideSuppressCurve,
					"Level2EyeSurrounding_EyeInsideSuppressCurve",
					"Main.ModelEditor.Category.ParameterModel.name.EyeInsideSuppressCurve"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeOutsidePosY,
					"Level2EyeSurrounding_EyeOutsideDown", "Level2EyeSurrounding_EyeOutsideUp",
					"Main.ModelEditor.Category.ParameterModel.name.EyeOutsidePosY"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyelidStraightUpper,
					"Level2EyeSurrounding_EyelidStraightUpper",
					"Main.ModelEditor.Category.ParameterModel.name.EyelidStraightUpper"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyelidStraightLower,
					"Level2EyeSurrounding_EyelidStraightLower",
					"Main.ModelEditor.Category.ParameterModel.name.EyelidStraightLower"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeCenterPosYDown,
					"Level2EyeSurrounding_EyeCenterDown",
					"Main.ModelEditor.Category.ParameterModel.name.EyeCenterPosYDown"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeCenterPosYUp,
					"Level2EyeSurrounding_EyeCenterUp",
					"Main.ModelEditor.Category.ParameterModel.name.EyeCenterPosYUp"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeJitome,
					"Level2EyeSurrounding_EyeJitome",
					"Main.ModelEditor.Category.ParameterModel.name.EyeJitome"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeTareme,
					"Level2EyeSurrounding_EyeDrooping",
					"Main.ModelEditor.Category.ParameterModel.name.EyeTareme"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyelashLow,
					"Level2EyeSurrounding_EyelashLow",
					"Main.ModelEditor.Category.ParameterModel.name.EyelashLow")
			);

		/// <summary>
		/// Iris section, shared by the FaceSet, EyeSet and Iris slider lists; all four entries are
		/// paired CombinedParameterModels.
		/// </summary>
		private static readonly ParameterSection s_eyeSectionPart2 =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level3.Iris",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.IrisScaleX,
					"Level3Iris_EyeIrisScaleXShrink", "Level3Iris_EyeIrisScaleXMag",
					"Main.ModelEditor.Category.ParameterModel.name.IrisScaleX"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.IrisScaleY,
					"Level3Iris_EyeIrisScaleYShrink", "Level3Iris_EyeIrisScaleYMag",
					"Main.ModelEditor.Category.ParameterModel.name.IrisScaleY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.IrisGazeY,
					"Level3Iris_GazeDownward", "Level3Iris_GazeUpward",
					"Main.ModelEditor.Category.ParameterModel.name.IrisGazeY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.IrisDistance,
					"Level3Iris_GazeInside", "Level3Iris_GazeOutside",
					"Main.ModelEditor.Category.ParameterModel.name.IrisDistance"));

		/// <summary>
		/// Eyebrow section, shared by FaceSet, EyeSet and Eyebrow; seven paired sliders from
		/// EyebrowTilt to EyebrowScaleX.
		/// </summary>
		private static readonly ParameterSection s_eyebrowSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Eyebrow",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowTilt,
					"Level1Eyebrow_EyebrowRise", "Level1Eyebrow_EyebrowDrooping",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowTilt"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowHeight,
					"Level1Eyebrow_EyebrowDown", "Level1Eyebrow_EyebrowUp",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowHeight"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowDistance,
					"Level1Eyebrow_EyebrowGather", "Level1Eyebrow_EyebrowSeparate",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowDistance"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowPosZ,
					"Level1Eyebrow_EyebrowBackward", "Level1Eyebrow_EyebrowForward",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowPosZ"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowRotateY,
					"Level1Eyebrow_EyebrowRotateInner", "Level1Eyebrow_EyebrowRotateOuter",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowRotateY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowScaleY,
					"Level1Eyebrow_EyebrowSizeYShrink", "Level1Eyebrow_EyebrowSizeY",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowScaleY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowScaleX,
					"Level1Eyebrow_EyebrowSizeXShrink", "Level1Eyebrow_EyebrowSizeX",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowScaleX"));

		/// <summary>
		/// Nose section, shared by FaceSet and the NoseLighting sliders; three of its ten entries
		/// are single-parameter models and the rest are paired.
		/// </summary>
		private static readonly ParameterSection s_noseSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Nose",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseSize,
					"Level2Nose_NoseSmall", "Level2Nose_NoseBig",
					"Main.ModelEditor.Category.ParameterModel.name.NoseSize"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseWide,
					"Level2Nose_NoseWide",
					"Main.ModelEditor.Category.ParameterModel.name.NoseWide"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NosePosY,
					"Level2Nose_NoseDown", "Level2Nose_NoseUp",
					"Main.ModelEditor.Category.ParameterModel.name.NosePosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseWingScaleX,
					"Level2Nose_NoseWingNarrow", "Level2Nose_NoseWingWide",
					"Main.ModelEditor.Category.ParameterModel.name.NoseWingScaleX"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseRootLow,
					"Level2Nose_NoseRootLow",
					"Main.ModelEditor.Category.ParameterModel.name.NoseRootLow"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseBridgeScaleX,
					"Level2Nose_NoseBridgeNarrow", "Level2Nose_NoseBridgeWide",
					"Main.ModelEditor.Category.ParameterModel.name.NoseBridgeScaleX"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseCurve,
					"Level2Nose_NoseCurve",
					"Main.ModelEditor.Category.ParameterModel.name.NoseCurve"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseWholePosY,
					"Level2Nose_NoseWholeDown", "Level2Nose_NoseWholeUp",
					"Main.ModelEditor.Category.ParameterModel.name.NoseWholePosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseBottomPosY,
					"Level2Nose_NoseBottomDown", "Level2Nose_NoseBottomUp",
					"Main.ModelEditor.Category.ParameterModel.name.NoseBottomPosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseBottomPosZ,
					"Level2Nose_NoseBottomBackward", "Level2Nose_NoseBottomForward",
					"Main.ModelEditor.Category.ParameterModel.name.NoseBottomPosZ")
			);

		/// <summary>
		/// Mouth section, shared by FaceSet and the Mouth sliders that sit under the MouthLine
		/// entry. Four paired sliders come first, then 23 single blend-shape entries for lips,
		/// mouth skin and teeth.
		/// </summary>
		private static readonly ParameterSection s_mouthSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Mouth",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthSizeX,
					"Level2Mouth_MouthNarrow", "Level2Mouth_MouthWide",
					"Main.ModelEditor.Category.ParameterModel.name.MouthSizeX"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthPosY,
					"Level2Mouth_MouthDown", "Level2Mouth_MouthUp",
					"Main.ModelEditor.Category.ParameterModel.name.MouthPosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthCornerPosY,
					"Level2Mouth_MouthCornerDown", "Level2Mouth_MouthCornerUp",
					"Main.ModelEditor.Category.ParameterModel.name.MouthCornerPosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthZ,
					"Level2Mouth_MouthBackward", "Level2Mouth_MouthForward",
					"Main.ModelEditor.Category.ParameterModel.name.MouthZ"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.LipsFlat,
					"Level2Mouth_LipsFlat",
					"Main.ModelEditor.Category.ParameterModel.name.LipsFlat"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.LipsThick1Upper,
					"Level2Mouth_LipsThick1Upper",
					"Main.ModelEditor.Category.ParameterModel.name.LipsThick1Upper"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.LipsThick1Lower,
					"Level2Mouth_LipsThick1Lower",
					"Main.ModelEditor.Category.ParameterModel.name.LipsThick1Lower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.LipsThick2Upper,
					"Level2Mouth_LipsThick2Upper",
					"Main.ModelEditor.Category.ParameterModel.name.LipsThick2Upper"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.LipsThick2Lower,
					"Level2Mouth_LipsThick2Lower",
					"Main.ModelEditor.Category.ParameterModel.name.LipsThick2Lower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthSkinFung,
					"Level2Mouth_MouthSkinFung",
					"Main.ModelEditor.Category.ParameterModel.name.MouthSkinFung"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthSkinFungR,
					"Level2Mouth_MouthSkinFungR",
					"Main.ModelEditor.Category.ParameterModel.name.MouthSkinFungR"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthSkinFungL,
					"Level2Mouth_MouthSkinFungL",
					"Main.ModelEditor.Category.ParameterModel.name.MouthSkinFungL"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothHide,
					"Level2Mouth_ToothHide",
					"Main.ModelEditor.Category.ParameterModel.name.ToothHide"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothHideLower,
					"Level2Mouth_ToothHideLower",
					"Main.ModelEditor.Category.ParameterModel.name.ToothHideLower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothHideUpper,
					"Level2Mouth_ToothHideUpper",
					"Main.ModelEditor.Category.ParameterModel.name.ToothHideUpper"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung1,
					"Level2Mouth_ToothFung1",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung1"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung1Lower,
					"Level2Mouth_ToothFung1Lower",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung1Lower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung1Upper,
					"Level2Mouth_ToothFung1Upper",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung1Upper"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung2,
					"Level2Mouth_ToothFung2",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung2"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung2Lower,
					"Level2Mouth_ToothFung2Lower",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung2Lower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung2Upper,
					"Level2Mouth_ToothFung2Upper",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung2Upper"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung3,
					"Level2Mouth_ToothFung3",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung3"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung3Lower,
					"Level2Mouth_ToothFung3Lower",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung3Lower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothFung3Upper,
					"Level2Mouth_ToothFung3Upper",
					"Main.ModelEditor.Category.ParameterModel.name.ToothFung3Upper"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothShort,
					"Level2Mouth_ToothShort",
					"Main.ModelEditor.Category.ParameterModel.name.ToothShort"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothShortLower,
					"Level2Mouth_ToothShortLower",
					"Main.ModelEditor.Category.ParameterModel.name.ToothShortLower"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ToothShortUpper,
					"Level2Mouth_ToothShortUpper",
					"Main.ModelEditor.Category.ParameterModel.name.ToothShortUpper")
			);

		/// <summary>
		/// Ear section. It targets the Ear group type but is listed in FaceSet and in the Skin
		/// sliders, and it ends with the EarOff blend shape.
		/// </summary>
		private static readonly ParameterSection s_earSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Ear",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EarSize,
					"Level2Ear_EarScaleShrink", "Level2Ear_EarScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.EarSize"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EarTipPosY,
					"Level2Ear_EarTipDown", "Level2Ear_EarTipUp",
					"Main.ModelEditor.Category.ParameterModel.name.EarTipPosY"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EarTipWide,
					"Level2Ear_EarTipWide",
					"Main.ModelEditor.Category.ParameterModel.name.EarTipWide"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EarDirection,
					"Level2Ear_EarStandUp", "Level2Ear_EarLieDown",
					"Main.ModelEditor.Category.ParameterModel.name.EarDirection"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EarRound,
					"Level2Ear_EarRound",
					"Main.ModelEditor.Category.ParameterModel.name.EarRound"),
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EarOff,
					"Level2Ear_EarOff",
					"Main.ModelEditor.Category.ParameterModel.name.EarOff")
			);

		/// <summary>
		/// Face-shape section, also listed in FaceSet and Skin: nine entries, paired and single,
		/// for the faceline, cheeks, chin and mandible.
		/// </summary>
		private static readonly ParameterSection s_faceShapeSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.FaceShape",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FacelinePosY,
					"Level2FaceContour_FacelineDown", "Level2FaceContour_FacelineUp",
					"Main.ModelEditor.Category.ParameterModel.name.FacelinePosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.CheekPosZ,
					"Level2FaceContour_FacelineBackward", "Level2FaceContour_FacelineForward",
					"Main.ModelEditor.Category.ParameterModel.name.CheekPosZ"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FullCheeked,
					"Level2FaceContour_ChinFullCheeked",
					"Main.ModelEditor.Category.ParameterModel.name.FullCheeked"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ChinRoundness,
					"Level2FaceContour_ChinRoundness",
					"Main.ModelEditor.Category.ParameterModel.name.ChinRoundness"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ChinDown,
					"Level2FaceContour_ChinDown",
					"Main.ModelEditor.Category.ParameterModel.name.ChinDown"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ChinTipPosY,
					"Level2FaceContour_ChinSlim", "Level2FaceContour_ChinUp",
					"Main.ModelEditor.Category.ParameterModel.name.ChinTipPosY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ChinTipPosZ,
					"Level2FaceContour_ChinJawBackward", "Level2FaceContour_ChinJawForward",
					"Main.ModelEditor.Category.ParameterModel.name.ChinTipPosZ"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ChinTipScaleX,
					"Level2FaceContour_ChinSharp", "Level2FaceContour_ChinRound",
					"Main.ModelEditor.Category.ParameterModel.name.ChinTipScaleX"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MandibleSize,
					"Level2FaceContour_MandibleSize",
					"Main.ModelEditor.Category.ParameterModel.name.MandibleSize"));

		/// <summary>
		/// Each sexuality section holds a female and a male single-parameter slider for one
		/// feature. This whole-face pair is listed in FaceSet and Skin.
		/// </summary>
		private static readonly ParameterSection s_wholeFaceSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.FaceShape",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FaceShapeFemale,
					"Level2FaceContour_FaceFemale",
					"Main.ModelEditor.Category.ParameterModel.name.FaceShapeFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FaceShapeMale,
					"Level2FaceContour_FaceMale",
					"Main.ModelEditor.Category.ParameterModel.name.FaceShapeMale"));

		/// <summary>
		/// Eye-shape female and male pair, listed in FaceSet, EyeSet and Eyeline.
		/// </summary>
		private static readonly ParameterSection s_eyeShapeSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level2.EyeSurrounding",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeShapeFemale,
					"Level2EyeSurrounding_EyeShapeFemale",
					"Main.ModelEditor.Category.ParameterModel.name.EyeShapeFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyeShapeMale,
					"Level2EyeSurrounding_EyeShapeMale",
					"Main.ModelEditor.Category.ParameterModel.name.EyeShapeMale"));

		/// <summary>
		/// Eyebrow female and male pair, listed in FaceSet, EyeSet and Eyebrow.
		/// </summary>
		private static readonly ParameterSection s_eyebrowSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Eyebrow",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowFemale,
					"Level1Eyebrow_EyebrowShapeFemale",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.EyebrowMale,
					"Level1Eyebrow_EyebrowShapeMale",
					"Main.ModelEditor.Category.ParameterModel.name.EyebrowMale"));

		/// <summary>
		/// Nose female and male pair, listed in FaceSet and NoseLighting.
		/// </summary>
		private static readonly ParameterSection s_noseSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Nose",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseFemale,
					"Level2Nose_NoseShapeFemale",
					"Main.ModelEditor.Category.ParameterModel.name.NoseFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NoseMale,
					"Level2Nose_NoseShapeMale",
					"Main.ModelEditor.Category.ParameterModel.name.NoseMale"));

		/// <summary>
		/// Mouth female and male pair, listed in FaceSet and the Mouth sliders.
		/// </summary>
		private static readonly ParameterSection s_mouthSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Mouth",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthShapeFemale,
					"Level2Mouth_MouthShapeFemale",
					"Main.ModelEditor.Category.ParameterModel.name.MouthShapeFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.MouthShapeMale,
					"Level2Mouth_MouthShapeMale",
					"Main.ModelEditor.Category.ParameterModel.name.MouthShapeMale"));

		/// <summary>
		/// Face-contour female and male pair, listed in FaceSet and Skin.
		/// </summary>
		private static readonly ParameterSection s_faceContourSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.FaceShape",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FaceContourFemale,
					"Level2FaceContour_ChinOutlineFemale",
					"Main.ModelEditor.Category.ParameterModel.name.FaceContourFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FaceContourMale,
					"Level2FaceContour_ChinOutlineMale",
					"Main.ModelEditor.Category.ParameterModel.name.FaceContourMale"));

		/// <summary>
		/// Head-shape female and male pair, listed in FaceSet and Skin; it is the last section of
		/// the FaceSet list.
		/// </summary>
		private static readonly ParameterSection s_headShapeSexualitySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.FaceShape",
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HeadShapeFemale,
					"Level2FaceContour_HeadShapeFemale",
					"Main.ModelEditor.Category.ParameterModel.name.HeadShapeFemale"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HeadShapeMale,
					"Level2FaceContour_HeadShapeMale",
					"Main.ModelEditor.Category.ParameterModel.name.HeadShapeMale"));

		/// <summary>
		/// A section with no parameters. It is the first entry of the whole-body parameter list.
		/// </summary>
		private static readonly ParameterSection s_fixedPresetSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.FixedPreset");

		/// <summary>
		/// Whole-body section, second in the body list after the empty fixed-preset section. It
		/// holds female and male height sliders plus an overall scale.
		/// </summary>
		private static readonly ParameterSection s_wholeBodySection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.WholeBody",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HeightFemale,
					"Level2WholeBody_FigureHeightFemale", "Level2WholeBody_FigureSlenderFemale",
					"Main.ModelEditor.Category.ParameterModel.name.HeightFemale"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HeightMale,
					"Level2WholeBody_FigureHeightMale", "Level2WholeBody_FigureSlenderMale",
					"Main.ModelEditor.Category.ParameterModel.name.HeightMale"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.WholeBodyScale,
					"Level2WholeBody_WholeBodyScaleShrink", "Level2WholeBody_WholeBodyScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.WholeBodyScale"));

		/// <summary>
		/// Head size and width, listed in the body sliders rather than in any face list.
		/// </summary>
		private static readonly ParameterSection s_headSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Head",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HeadSize,
					"Level2Head_HeadScaleShrink", "Level2Head_HeadScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.HeadSize"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HeadSizeX,
					"Level2Head_HeadNarrow", "Level2Head_HeadWide",
					"Main.ModelEditor.Category.ParameterModel.name.HeadSizeX"));

		/// <summary>
		/// A single sinciput slider; it targets the FaceShape group type yet appears only in the
		/// body list.
		/// </summary>
		private static readonly ParameterSection s_sinciputSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.FaceShape",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.SinciputPosY,
					"Level2FaceContour_SinciputDown", "Level2FaceContour_SinciputUp",
					"Main.ModelEditor.Category.ParameterModel.name.SinciputPosY"));

		/// <summary>
		/// Neck and shoulder are each split in two so the body list runs: this neck part (length
		/// and two scale sliders), the clavicle slider, the Adam's apple slider, then shoulder
		/// breadth.
		/// </summary>
		private static readonly ParameterSection s_neckSectionPart1 =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Neck",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NeckLength,
					"Level2Head_NeckShort", "Level2Head_NeckLong",
					"Main.ModelEditor.Category.ParameterModel.name.NeckLength"),
				new CombinedBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NeckScaleZ,
					"Level2Head_NeckNarrowZ", "Level2Head_NeckSpreadZ",
					"Main.ModelEditor.Category.ParameterModel.name.NeckScaleZ"),
				new CombinedBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.NeckScaleX,
					"Level2Head_NeckNarrowX", "Level2Head_NeckSpreadX",
					"Main.ModelEditor.Category.ParameterModel.name.NeckScaleX"));

		/// <summary>
		/// Single clavicle blend-shape slider, placed between the two neck parts in the body list.
		/// </summary>
		private static readonly ParameterSection s_shoulderSectionPart1 =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Shoulder",
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ClavicleLow,
					"Level2Shoulder_ClavicleLow",
					"Main.ModelEditor.Category.ParameterModel.name.ClavicleLow"));

		/// <summary>
		/// Second neck part, placed after the first shoulder part in the body list.
		/// </summary>
		private static readonly ParameterSection s_neckSectionPart2 =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Neck",
				new SingleBlendShapeParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.AdamsApple,
					"Level2Head_NeckAdamsApple",
					"Main.ModelEditor.Category.ParameterModel.name.AdamsApple"));

		/// <summary>
		/// Shoulder breadth, placed after the Adam's apple slider.
		/// </summary>
		private static readonly ParameterSection s_shoulderSectionPart2 =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Shoulder",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ShoulderBreadth,
					"Level2Shoulder_ShoulderNarrow", "Level2Shoulder_ShoulderBroad",
					"Main.ModelEditor.Category.ParameterModel.name.ShoulderBreadth"));

		/// <summary>
		/// Chest section: bust size, thickness and two direction sliders.
		/// </summary>
		private static readonly ParameterSection s_breastSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Chest",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.BustSize,
					"Level2Breast_BustScaleShrink", "Level2Breast_BustScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.BustSize"),
				new SingleParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.BustThickness,
					"Level2Breast_BustScaleShrink2",
					"Main.ModelEditor.Category.ParameterModel.name.BustThickness"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.BustDirectionY,
					"Level2Breast_BustDown", "Level2Breast_BustUp",
					"Main.ModelEditor.Category.ParameterModel.name.BustDirectionY"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.BustDirectionX,
					"Level2Breast_BustClose", "Level2Breast_BustOpen",
					"Main.ModelEditor.Category.ParameterModel.name.BustDirectionX"));

		/// <summary>
		/// Arm section with only an arm-length slider.
		/// </summary>
		private static readonly ParameterSection s_armSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Arm",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.ArmLength,
					"Level2Arm_ArmShort", "Level2Arm_ArmLong",
					"Main.ModelEditor.Category.ParameterModel.name.ArmLength"));

		/// <summary>
		/// Hand section with finger thickness and hand size.
		/// </summary>
		private static readonly ParameterSection s_handSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Hand",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FingerThickness,
					"Level2Hand_FingerThin", "Level2Hand_FingerThick",
					"Main.ModelEditor.Category.ParameterModel.name.FingerThickness"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.HandSize,
					"Level2Hand_HandScaleShrink", "Level2Hand_HandScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.HandSize"));

		/// <summary>
		/// Torso section with a single waist-length slider, followed in the body list by the
		/// waist-width section.
		/// </summary>
		private static readonly ParameterSection s_torsoSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Torso",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.WaistLength,
					"Level2Torso_WaistShort", "Level2Torso_WaistLong",
					"Main.ModelEditor.Category.ParameterModel.name.WaistLength"));

		private static readonly ParameterSection s_waistSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Waist",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.WaistWidth,
					"Level2Waist_WaistScaleShrink", "Level2Waist_WaistScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.WaistWidth"));

		/// <summary>
		/// Leg section, last in the body list; its foot-size slider uses Level2Foot parameters
		/// under the Leg group type.
		/// </summary>
		private static readonly ParameterSection s_legSection =
			ParameterSection.Create(
				"TransferableGroupType.N00.Level1.Leg",
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.LegLength,
					"Level2Leg_LegShort", "Level2Leg_LegLong",
					"Main.ModelEditor.Category.ParameterModel.name.LegLength"),
				new CombinedParameterModel(
					Messages.Current.Main.ModelEditor.Category.ParameterModel.name.FootSize,
					"Level2Foot_FootScaleShrink", "Level2Foot_FootScaleMag",
					"Main.ModelEditor.Category.ParameterModel.name.FootSize"));

		/// <summary>
		/// The face tree. Parametric entries pair a slider category with a preset category. The
		/// outer initializer sets the name and icon shown for the pair.
		/// </summary>
		private CategoryModel GetNeutralFacePresets()
		{
			// GetCustomizableTransferableGroupTypesAux visits these entries in this order, so it
			// fixes the order of face custom-item categories. Every GetCategoryPresets call runs
			// while the tree is built, so the tree captures the presets of the current load; the
			// root itself has an empty group type.
			return new CategoryModel
			{
				transferableGroupType = "",
				name = "FaceRoot",
				children = new CategoryModel[]
				{
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level0.FaceSet",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.FaceSet,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.FaceSet",
								parameters = new[]
								{
									s_eyeSectionPart1,
									s_eyeSurroundingSection,
									s_eyeSectionPart2,
									s_eyebrowSection,
									s_noseSection,
									s_mouthSection,
									s_earSection,
									s_faceShapeSection,
									s_wholeFaceSexualitySection,
									s_eyeShapeSexualitySection,
									s_eyebrowSexualitySection,
									s_noseSexualitySection,
									s_mouthSexualitySection,
									s_faceContourSexualitySection,
									s_headShapeSexualitySection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level0.FaceSet",
								transferableTypes = new string[0] {},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = false,
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level0.FaceSet"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.FaceSet,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.FaceSet",
								icon = "\uE015",
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// Repeats the inner group type, name and icon so the combined entry shows
						// the same label as its parts.
						transferableGroupType =
							"TransferableGroupType.N00.Level0.FaceSet",
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.FaceSet,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.FaceSet",
						icon = "\uE015",
						children = new PresetCategoryModel[0]
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.EyeSet",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.EyeSet,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.EyeSet",
								parameters = new[]
								{
									s_eyeSectionPart1,
									s_eyeSurroundingSection,
									s_eyeSectionPart2,
									s_eyebrowSection,
									s_eyeShapeSexualitySection,
									s_eyebrowSexualitySection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.EyeSet",
								transferableTypes = new string[0] {},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = false,
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level1.EyeSet"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.EyeSet,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.EyeSet",
								icon = "\uE06E",
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// As with FaceSet, the EyeSet preset half has isCustomable false, so
						// neither set contributes a custom-item category.
						transferableGroupType =
							"TransferableGroupType.N00.Level1.EyeSet",
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.EyeSet,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.EyeSet",
						icon = "\uE06E",
						children = new PresetCategoryModel[0]
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level3.Iris",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eye,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Eye",
								parameters = new[]
								{
									s_eyeSectionPart2
								},
								children = new CategoryModel[0],
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level3.Iris",
								transferableTypes = new string[0] {},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = true,
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level3.Iris"),
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level3.Iris"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eye,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Eye",
								icon = "\uE06D",
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// Labeled Eye but bound to the Iris group type. Its preset half is the
						// first face entry with isCustomable true and a DefaultAddCustomItemModel.
						transferableGroupType =
							"TransferableGroupType.N00.Level3.Iris",
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eye,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Eye",
						icon = "\uE06D",
						children = new PresetCategoryModel[0]
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level3.EyeHighlight",
						transferableTypes = new string[0] {},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = true,
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.EyeHighlight,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.EyeHighlight",
						icon = "\uE043",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level3.EyeHighlight"),
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level3.EyeHighlight"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level3.EyeWhite",
						transferableTypes = new string[0] {},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = true,
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.EyeWhite,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.EyeWhite",
						icon = "\uE044",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level3.EyeWhite"),
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level3.EyeWhite"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.Eyebrow",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyebrow,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Eyebrow",
								parameters = new[]
								{
									s_eyebrowSection,
									s_eyebrowSexualitySection,
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.Eyebrow",
								transferableTypes = new string[0] {},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = true,
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.Eyebrow"),
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level1.Eyebrow"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyebrow,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Eyebrow",
								icon = "\uE03A",
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// The Eyebrow sliders use only the eyebrow and eyebrow-sexuality sections;
						// presets and custom items target the same group.
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Eyebrow",
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyebrow,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Eyebrow",
						icon = "\uE03A",
						children = new PresetCategoryModel[0]
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level2.Eyelid",
						transferableTypes = new[]
						{
							"TransferableType.N00.Eyelid"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level2.Eyelid"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyelid,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Eyelid",
						icon = "\uE07C",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level2.Eyelid"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true,
						colorOverwriteHints = CategoryColorSelectionCollection.GetEyelidColorOverwriteHints()
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level2.Eyeline",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyeline,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Eyeline",
								parameters = new[]
								{
									s_eyeSectionPart1,
									s_eyeSurroundingSection,
									s_eyeShapeSexualitySection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level2.Eyeline",
								transferableTypes = new[]
								{
									"TransferableType.N00.Eyeline"
								},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = true,
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level2.Eyeline"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyeline,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Eyeline",
								icon = "\uE03B",
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level2.Eyeline"),
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// The Eyeline sliders reuse the eye-surrounding sections from EyeSet,
						// without the iris or eyebrow ones.
						transferableGroupType =
							"TransferableGroupType.N00.Level2.Eyeline",
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyeline,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Eyeline",
						icon = "\uE03B",
						children = new PresetCategoryModel[0]
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level2.Eyelash",
						transferableTypes = new[]
						{
							"TransferableType.N00.Eyelash"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level2.Eyelash"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Eyelash,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Eyelash",
						icon = "\uE03C",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level2.Eyelash"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.NoseLighting",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.NoseLighting,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.NoseLighting",
								parameters = new[]
								{
									s_noseSection,
									s_noseSexualitySection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.NoseLighting",
								transferableTypes = new[]
								{
									"TransferableType.N00.NoseLighting"
								},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = true,
								isCustomable = true,
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.NoseLighting"),
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level1.NoseLighting"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.NoseLighting,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.NoseLighting",
								icon = "\uE03D",
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true,
								colorOverwriteHints = CategoryColorSelectionCollection.GetNoseLightingColorOverwriteHints()
							})
					{
						// The slider and preset halves both use NoseLighting, but the combined
						// entry is labeled Nose.
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Nose,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Nose",
						transferableGroupType =
							"TransferableGroupType.N00.Level1.NoseLighting",
						icon = "\uE03D"
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.Mouth",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Mouth,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Mouth",
								parameters = new[]
								{
									s_mouthSection,
									s_mouthSexualitySection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.MouthLine",
								transferableTypes = new[]
								{
									"TransferableType.N00.MouthLine"
								},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = true,
								isCustomable = true,
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.MouthLine"),
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level1.MouthLine"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.MouthLine,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.MouthLine",
								icon = "\uE03E",
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// The sliders edit the Mouth group, but the combined entry takes the
						// MouthLine group type and label of its preset half.
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.MouthLine,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.MouthLine",
						transferableGroupType =
							"TransferableGroupType.N00.Level1.MouthLine",
						icon = "\uE03E"
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Mouth",
						transferableTypes = new string[0] {},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.Mouth"),
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Mouth"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Mouth,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Mouth",
						icon = "\uE07E",
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Lip",
						transferableTypes = new[]
						{
							"TransferableType.N00.Lip"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Lip,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Lip",
						icon = "\uE040",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Lip"),
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.Lip"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Cheek",
						transferableTypes = new[]
						{
							"TransferableType.N00.Cheek"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Cheek,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Cheek",
						icon = "\uE041",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Cheek"),
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.Cheek"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.FaceSkin",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Skin,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Skin",
								parameters = new[]
								{
									s_earSection,
									s_faceShapeSection,
									s_wholeFaceSexualitySection,
									s_faceContourSexualitySection,
									s_headShapeSexualitySection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.FaceSkin",
								transferableTypes = new[]
								{
									"TransferableType.N00.FaceSkin"
								},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = true,
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.FaceSkin"),
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Skin,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.Skin",
								icon = "\uE06F",
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level1.FaceSkin"),
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = false,
								preserveColor = true
							})
					{
						// The Skin sliders combine the ear, face-shape and three sexuality
						// sections, while presets and custom items target FaceSkin.
						transferableGroupType =
							"TransferableGroupType.N00.Level1.FaceSkin",
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Skin,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Skin",
						icon = "\uE06F",
						children = new PresetCategoryModel[0]
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.FacePaint",
						transferableTypes = new[]
						{
							"TransferableType.N00.FacePaint"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem =
							new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.FacePaint"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.FacePaint,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.FacePaint",
						icon = "\uE07D",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.FacePaint"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = true
					},
					new ExpressionCategoryModel
					{
						name =
							Messages.Current.GUI.AvatarEditor.FaceEditor.FaceEditorViewModel.ExpressionEditor.Title,
						translationKey =
							"GUI.AvatarEditor.FaceEditor.FaceEditorViewModel.ExpressionEditor.Title",
						icon = "\uE070"
					},
				}
			};
		}

		/// <summary>
		/// The hair tree. All hair categories keep bone transform parameters and colors when a
		/// preset is applied.
		/// </summary>
		private CategoryModel GetNeutralHairPresets()
		{
			// Every part except HairSet sets isCustomable and a DefaultAddCustomItemModel for its
			// own group type. HairFront and HairBack each list AllHair as conflicting, and AllHair
			// lists both; the other parts list none. BaseHair comes last and is the group type the
			// two BaseHair getters split on.
			return new CategoryModel
			{
				transferableGroupType = "",
				name = "HairRoot",
				children = new[]
				{
					new PresetCategoryModel
					{
						// The hair set covers every hair type, so choosing one applies or replaces
						// all hair parts at once.
						transferableGroupType =
							"TransferableGroupType.N00.Level0.HairSet",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairFront",
							"TransferableType.N00.HairBack",
							"TransferableType.N00.AllHair",
							"TransferableType.N00.HairTied",
							"TransferableType.N00.HairSideburns",
							"TransferableType.N00.HairAhoge",
							"TransferableType.N00.HairHanege",
							"TransferableType.N00.BaseHair"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairSet,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairSet",
						icon = "\uE016",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level0.HairSet"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.HairFront",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairFront"
						},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.AllHair"
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.HairFront"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairFront,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairFront",
						icon = "\uE071",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.HairFront"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.HairBack",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairBack"
						},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.AllHair"
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.HairBack"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairBack,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairBack",
						icon = "\uE072",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.HairBack"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.AllHair",
						transferableTypes = new[]
						{
							"TransferableType.N00.AllHair"
						},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.HairFront",
							"TransferableType.N00.HairBack"
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem =
							new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.AllHair"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.AllHair,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.AllHair",
						icon = "\uE073",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.AllHair"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.HairTied",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairTied"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.HairTied"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairTied,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairTied",
						icon = "\uE074",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.HairTied"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.HairSideburns",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairSideburns"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem =
							new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.HairSideburns"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairSideburns,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairSideburns",
						icon = "\uE075",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.HairSideburns"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.HairAhoge",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairAhoge"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem =
							new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.HairAhoge"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairAhoge,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairAhoge",
						icon = "\uE076",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.HairAhoge"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.HairHanege",
						transferableTypes = new[]
						{
							"TransferableType.N00.HairHanege"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem =
							new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.HairHanege"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.HairHanege,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.HairHanege",
						icon = "\uE078",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.HairHanege"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true,
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.BaseHair",
						transferableTypes = new[]
						{
							"TransferableType.N00.BaseHair"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.BaseHair"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.BaseHair,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.BaseHair",
						icon = "\uE07A",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.BaseHair"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = true,
						preserveColor = true
					},
				}
			};
		}

		/// <summary>
		/// The clothing tree. Clothing presets keep neither bone parameters nor colors.
		/// </summary>
		private CategoryModel GetNeutralClothingPresets()
		{
			// Tops and Bottoms each list Onepiece as conflicting, and Onepiece lists both. Each
			// customizable entry uses ClothingAddCustomItemModel with its group type and single
			// transferable type. Besides the set itself, InnerTop and InnerBottom are the only
			// non-removable parts.
			return new CategoryModel
			{
				transferableGroupType = "",
				name = "ClothingRoot",
				children = new[]
				{
					new PresetCategoryModel
					{
						// The clothing set owns no type itself. Instead it conflicts with the
						// outer garments, socks and shoes, so applying it replaces them.
						transferableGroupType =
							"TransferableGroupType.N00.Level0.ClothingSet",
						transferableTypes = new string[0] {},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.Tops",
							"TransferableType.N00.Bottoms",
							"TransferableType.N00.Onepiece",
							"TransferableType.N00.NeckAccessory",
							"TransferableType.N00.Socks",
							"TransferableType.N00.Shoes",
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = false,
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.ClothingSet,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.ClothingSet",
						icon = "\uE077",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level0.ClothingSet"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Tops",
						transferableTypes = new[]
						{
							"TransferableType.N00.Tops"
						},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.Onepiece"
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.Tops",
							"TransferableType.N00.Tops"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Tops,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Tops",
						icon = "\uE04E",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Tops"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Bottoms",
						transferableTypes = new[]
						{
							"TransferableType.N00.Bottoms"
						},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.Onepiece"
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.Bottoms",
							"TransferableType.N00.Bottoms"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Bottoms,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Bottoms",
						icon = "\uE052",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Bottoms"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Onepiece",
						transferableTypes = new[]
						{
							"TransferableType.N00.Onepiece"
						},
						conflictingTransferableTypes = new[]
						{
							"TransferableType.N00.Tops",
							"TransferableType.N00.Bottoms"
						},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.Onepiece",
							"TransferableType.N00.Onepiece"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Onepiece,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Onepiece",
						icon = "\uE050",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Onepiece"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.NeckAccessory",
						transferableTypes = new[]
						{
							"TransferableType.N00.NeckAccessory"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.NeckAccessory",
							"TransferableType.N00.NeckAccessory"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.NeckAccessory,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.NeckAccessory",
						icon = "\uE046",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.NeckAccessory"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.ArmAccessory",
						transferableTypes = new[]
						{
							"TransferableType.N00.ArmAccessory"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.ArmAccessory",
							"TransferableType.N00.ArmAccessory"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.ArmAccessory,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.ArmAccessory",
						icon = "\uE05B",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.ArmAccessory"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.InnerTop",
						transferableTypes = new[]
						{
							"TransferableType.N00.InnerTop"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.InnerTop",
							"TransferableType.N00.InnerTop"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.InnerTop,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.InnerTop",
						icon = "\uE054",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.InnerTop"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.InnerBottom",
						transferableTypes = new[]
						{
							"TransferableType.N00.InnerBottom"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = false,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.InnerBottom",
							"TransferableType.N00.InnerBottom"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.InnerBottom,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.InnerBottom",
						icon = "\uE055",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.InnerBottom"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Socks",
						transferableTypes = new[]
						{
							"TransferableType.N00.Socks"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.Socks",
							"TransferableType.N00.Socks"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Socks,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Socks",
						icon = "\uE056",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Socks"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
					new PresetCategoryModel
					{
						transferableGroupType =
							"TransferableGroupType.N00.Level1.Shoes",
						transferableTypes = new[]
						{
							"TransferableType.N00.Shoes"
						},
						conflictingTransferableTypes = new string[0] {},
						fallbacks = new PresetCategoryModel.Fallback[0] {},
						isRemovable = true,
						isCustomable = true,
						addCustomItem = new ClothingAddCustomItemModel(
							"TransferableGroupType.N00.Level1.Shoes",
							"TransferableType.N00.Shoes"),
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.Shoes,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.Shoes",
						icon = "\uE053",
						presets = GetCategoryPresets(
							"TransferableGroupType.N00.Level1.Shoes"),
						children = new PresetCategoryModel[0],
						preserveBoneTransformParameter = false,
						preserveColor = false
					},
				}
			};
		}

		/// <summary>
		/// The body tree. It is a single parametric category whose sliders run over every body
		/// section.
		/// </summary>
		private CategoryModel GetNeutralBodyPresets()
		{
			// The BodySkin preset half is the only customizable body category. It sets
			// preserveBoneTransformParameter true, as the hair categories do and the face ones do
			// not.
			return new CategoryModel
			{
				transferableGroupType = "",
				name = "BodyRoot",
				children = new CategoryModel[]
				{
					new ParametricPresetCategoryModel(
							new ParameterCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.BodySkin",
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.WholeBody,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.WholeBody",
								parameters = new[]
								{
									s_fixedPresetSection,
									s_wholeBodySection,
									s_headSection,
									s_sinciputSection,
									s_neckSectionPart1,
									s_shoulderSectionPart1,
									s_neckSectionPart2,
									s_shoulderSectionPart2,
									s_breastSection,
									s_armSection,
									s_handSection,
									s_torsoSection,
									s_waistSection,
									s_legSection
								},
								children = new CategoryModel[0]
							},
							new PresetCategoryModel
							{
								transferableGroupType =
									"TransferableGroupType.N00.Level1.BodySkin",
								transferableTypes = new string[0] {},
								conflictingTransferableTypes = new string[0] {},
								fallbacks = new PresetCategoryModel.Fallback[0] {},
								isRemovable = false,
								isCustomable = true,
								name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.WholeBody,
								translationKey =
									"Main.ModelEditor.Category.CategoryModel.name.WholeBody",
								icon = "\uE017",
								presets = GetCategoryPresets(
									"TransferableGroupType.N00.Level1.BodySkin"),
								addCustomItem = new DefaultAddCustomItemModel("TransferableGroupType.N00.Level1.BodySkin"),
								children = new PresetCategoryModel[0],
								preserveBoneTransformParameter = true,
								preserveColor = true
							})
					{
						// The outer label matches the inner halves, so the combined entry shows as
						// WholeBody.
						name = Messages.Current.Main.ModelEditor.Category.CategoryModel.name.WholeBody,
						translationKey =
							"Main.ModelEditor.Category.CategoryModel.name.WholeBody",
						transferableGroupType =
							"TransferableGroupType.N00.Level1.BodySkin",
						icon = "\uE017"
					},
				}
			};
		}
	}
}
