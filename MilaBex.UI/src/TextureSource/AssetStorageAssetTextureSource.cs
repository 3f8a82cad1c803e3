/*
 * Loads a texture from asset storage in two dependent asynchronous steps. It first fetches the
 * texture asset by id to learn its high-quality image id, then fetches that image's raw bytes and
 * decodes them into a new Texture2D. Each callback-based storage call is bridged to an awaitable
 * task through a TaskCompletionSource, so a failure in either step surfaces as an exception from
 * the task returned by Create().
 */
using System;
using System.Threading.Tasks;
using CyveZo.AssetStorage;

using UnityEngine;

namespace MilaBex.UI.TextureSource
{
    public sealed class AssetStorageAssetTextureSource : ITextureSource
    {
        private static readonly AsyncResourceRequestOption s_asyncResourceRequestOption = new AsyncResourceRequestOption(5000);

        private readonly IAssetStorage _assetStorage;
        private readonly string _assetId;

        public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

        public AssetStorageAssetTextureSource(IAssetStorage assetStorage, string assetId)
        {
            // Null or empty ids are rejected at construction, so Create never sends a request
            // without an id.
            if (string.IsNullOrEmpty(assetId))
            {
                throw new ArgumentException("The assetId is empty");
            }

            _assetStorage = assetStorage;
            _assetId = assetId;
        }

        public async Task<Texture> Create()
        {
            // まずはテクスチャアセットを取得して画像の ID を得る

            var texture = new TaskCompletionSource<CyveZo.Common.AssetTypes.Texture>();
            _assetStorage.GetAssetAsync<CyveZo.Common.AssetTypes.Texture, CyveZo.Protobuf.Texture>(
            _assetId, s_asyncResourceRequestOption, result =>
            {
                texture.SetResult(result);
            }, (Exception e) =>
            {
                texture.SetException(e);
            });
            // The byte request can't start before this await completes, because it needs the image
            // id taken from the fetched asset.
            var imageId = (await texture.Task).GetImageId(CyveZo.Common.AssetTypes.TextureQualityLevel.High);

            // テクスチャ

            var bytes = new TaskCompletionSource<byte[]>();
            _assetStorage.GetAssetBytesAsync(imageId, s_asyncResourceRequestOption, result =>
            {
                bytes.SetResult(result);
            }, (Exception e) =>
            {
                bytes.SetException(e);
            });
            var imageBytes = await bytes.Task;

            // The 1x1 size is only a placeholder, because LoadImage resizes the texture to the
            // decoded image. Passing true to LoadImage marks the texture non-readable, so no
            // CPU-side copy is kept.
            var newTexture = new Texture2D(1, 1);
            newTexture.LoadImage(imageBytes, true);
            return newTexture;
        }
    }
}
