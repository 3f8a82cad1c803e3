/*
 * Texture source that renders a thumbnail for one worn transferable group on demand. Create
 * composes a thumbnail from the group's info and transferables through the provider, encodes it,
 * and loads a fresh Texture2D from the encoded form. MarkNeedsUpdate only raises NeedsUpdateMarked
 * for its subscribers.
 */
using System.Threading.Tasks;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI;
using MilaBex.UI.TextureSource;
using CyveZo.Common.TransferableTypes;
using CyveZo.Editing;
using MilaBex.Studio.Thumbnail;

namespace MilaBex.Studio.ModelPresetsSelector
{
    public sealed class WornCustomItemThumbnailTextureSource : ITextureSource
    {
        private readonly Model _engine;
        private readonly string _transferableGroupId;
        private readonly IThumbnailProvider _thumbnailProvider;

        public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

        public WornCustomItemThumbnailTextureSource(Model engine, string transferableGroupId,
            IThumbnailProvider thumbnailProvider)
        {
            _engine = engine;
            _transferableGroupId = transferableGroupId;
            _thumbnailProvider = thumbnailProvider;
        }

        public async Task<Texture> Create()
        {
            var transferableGroupInfo = _engine.Context.GetActiveTransferableGroupInfo(_transferableGroupId);
            var transferables = _engine.Context.CloneAndGetAllTransferablesInTransferableGroup(_transferableGroupId);
            var composeTexture = _thumbnailProvider.GetComposedThumbnailTexture(transferableGroupInfo, transferables, _engine.Context);
            // Encoding destroys the composed texture, so only the reloaded Texture2D is returned.
            // The method awaits nothing, so it runs to completion synchronously.
            var encoded = CustomItemSerializationUtil.ToEncodedThumbnailAndDestroyTexture(composeTexture);
            return encoded.LoadToTexture2D();
        }

        public void MarkNeedsUpdate()
        {
            NeedsUpdateMarked?.Invoke();
        }
    }
}
