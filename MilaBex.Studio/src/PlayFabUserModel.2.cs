using PF = PlayFab.ClientModels;

namespace MilaBex.Studio
{
	public sealed partial class PlayFabUserModel
	{
		// The sets read here are filled from the game service's inventory and catalog tags in
		// UpdateInventoryAndCatalog; nothing else adds to them.
		private bool IsPurchased(PF.CatalogItem catalogItem) => _inventoryItemIds.Contains(catalogItem.ItemId);

		private bool IsTakeFree(PF.CatalogItem catalogItem) => _takeFreeItemIds.Contains(catalogItem.ItemId);

		private bool IsOffSale(PF.CatalogItem catalogItem) => _offSaleItemIds.Contains(catalogItem.ItemId);

		private bool IsSpecial(PF.CatalogItem catalogItem) => _specialItemIds.Contains(catalogItem.ItemId);
	}
}
