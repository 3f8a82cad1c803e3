using System;
using PlayFab;
using PlayFab.ClientModels;

namespace VRoid.App.PlayFab
{
    public static class PlayFabClientUtil
    {
        /// <summary>The items of the "Products" catalog, the one that purchases are made from.</summary>
        public static void GetProductCatalogItems(Action<GetCatalogItemsResult> onSucceeded, Action<PlayFabError> onError)
        {
            PlayFabClientAPI.GetCatalogItems(new GetCatalogItemsRequest { CatalogVersion = "Products" }, onSucceeded, onError);
        }
    }

    public static class PlayFabErrorExtensions
    {
        public static string Description(this PlayFabError error) =>
            $"{error.HttpCode} {error.GenerateErrorReport()}";

        /// <summary>401 and 403 mean the session is gone or refused, so retrying needs a new sign-in.</summary>
        public static bool LoginFirstOnRetry(this PlayFabError error) =>
            error.HttpCode == 401 || error.HttpCode == 403;
    }
}
