// Stand-in for the PlayFab client SDK, a game service's client: there is no server, so every call reports an error through its error callback.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab
{
    public static class PlayFabSettings
    {
        public static string TitleId;
    }

    public enum PlayFabErrorCode { Unknown, ServiceUnavailable }

    public class PlayFabError
    {
        public int HttpCode;
        public PlayFabErrorCode Error;
        public string ErrorMessage;

        public string GenerateErrorReport() => $"{Error}: {ErrorMessage}";
    }

    public static class PlayFabClientAPI
    {
        /// <summary>Never signed in: no server is reached.</summary>
        public static bool IsClientLoggedIn() => false;

        /// <summary>
        /// Does nothing in this stub; the real SDK clears the stored login credentials and session.
        /// </summary>
        public static void ForgetAllCredentials() { }

        /// <summary>
        /// In this stub each call ignores its request and resultCallback and calls errorCallback at
        /// once, inside the call; the real SDK sends the request to the service and answers later
        /// through either callback.
        /// </summary>
        public static void GetCatalogItems(GetCatalogItemsRequest request, Action<GetCatalogItemsResult> resultCallback, Action<PlayFabError> errorCallback) => Fail(nameof(GetCatalogItems), errorCallback);
        public static void GetUserInventory(GetUserInventoryRequest request, Action<GetUserInventoryResult> resultCallback, Action<PlayFabError> errorCallback) => Fail(nameof(GetUserInventory), errorCallback);
        public static void StartPurchase(StartPurchaseRequest request, Action<StartPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) => Fail(nameof(StartPurchase), errorCallback);
        public static void PayForPurchase(PayForPurchaseRequest request, Action<PayForPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) => Fail(nameof(PayForPurchase), errorCallback);
        public static void ConfirmPurchase(ConfirmPurchaseRequest request, Action<ConfirmPurchaseResult> resultCallback, Action<PlayFabError> errorCallback) => Fail(nameof(ConfirmPurchase), errorCallback);

        static void Fail(string api, Action<PlayFabError> errorCallback) => errorCallback?.Invoke(new PlayFabError
        {
            HttpCode = 503,
            Error = PlayFabErrorCode.ServiceUnavailable,
            ErrorMessage = api + ": no game service is reachable.",
        });
    }
}

namespace PlayFab.ClientModels
{
    public class GetCatalogItemsRequest { public string CatalogVersion; }
    public class GetCatalogItemsResult { public List<CatalogItem> Catalog; }

    public class CatalogItem
    {
        public string ItemId, ItemClass;
        public List<string> Tags = new List<string>();
        public Dictionary<string, uint> VirtualCurrencyPrices = new Dictionary<string, uint>();
        public CatalogItemBundleInfo Bundle;
    }

    public class CatalogItemBundleInfo
    {
        public List<string> BundledItems = new List<string>();
        public Dictionary<string, uint> BundledVirtualCurrencies = new Dictionary<string, uint>();
    }

    public class GetUserInventoryRequest { }
    public class GetUserInventoryResult
    {
        public List<ItemInstance> Inventory = new List<ItemInstance>();
        public Dictionary<string, int> VirtualCurrency = new Dictionary<string, int>();
    }

    public class ItemInstance { public string ItemId; }

    public class ItemPurchaseRequest { public string ItemId; public uint Quantity; }
    public class StartPurchaseRequest { public string CatalogVersion; public List<ItemPurchaseRequest> Items; }
    public class StartPurchaseResult { public string OrderId; public List<PaymentOption> PaymentOptions = new List<PaymentOption>(); }
    public class PaymentOption { public string Currency, ProviderName; }

    public class PayForPurchaseRequest { public string OrderId, Currency, ProviderName; }
    public class PayForPurchaseResult { public uint PurchasePrice; }

    public class ConfirmPurchaseRequest { public string OrderId; }
    public class ConfirmPurchaseResult { }
}
