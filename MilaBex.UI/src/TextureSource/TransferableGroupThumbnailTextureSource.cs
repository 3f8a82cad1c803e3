/*
 * Loads the thumbnail of a named transferable group. The group is looked up in the storage's asset
 * catalog, and its thumbnail address is then fetched as a ready Texture through the callback-based
 * GetObjectAsync, bridged to a task. The catalog lookup and the address check run before anything
 * is awaited. Because Create is async, a missing thumbnail still reaches the caller as a faulted
 * task rather than a synchronous throw.
 */
using System;
using System.Threading.Tasks;
using CyveZo.AssetStorage;

using UnityEngine;

namespace MilaBex.UI.TextureSource
{
    public sealed class TransferableGroupThumbnailTextureSource : ITextureSource
    {
        private static readonly AsyncResourceRequestOption s_asyncResourceRequestOption = new AsyncResourceRequestOption(5000);

        private readonly IAssetStorage _assetStorage;
        private readonly string _resourceName;

        public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

        public TransferableGroupThumbnailTextureSource(IAssetStorage assetStorage, string resourceName)
        {
            _assetStorage = assetStorage;
            _resourceName = resourceName;
        }

        public async Task<Texture> Create()
        {
            var taskCompletionSource = new TaskCompletionSource<Texture>();

            var tg = _assetStorage.AssetCatalog.GetTransferableGroupByName(_resourceName);

            // A group without a thumbnail address fails here, before any request is issued.
            if (tg.thumbnailAddress == null)
            {
                throw new InvalidOperationException($"No thumbnail for transferable group: {_resourceName}");
            }

            // The storage returns a Texture object directly, so unlike the asset-id source no byte
            // decoding is needed.
            _assetStorage.GetObjectAsync<Texture>(tg.thumbnailAddress, s_asyncResourceRequestOption, result =>
            {
                taskCompletionSource.SetResult(result);
            }, (Exception e) =>
            {
                taskCompletionSource.SetException(e);
            });

            return await taskCompletionSource.Task;
        }
    }
}
