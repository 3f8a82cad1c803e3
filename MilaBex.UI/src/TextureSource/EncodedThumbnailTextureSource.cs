/*
 * Exposes an encoded thumbnail that is already held as a texture source. Create decodes it
 * synchronously on the calling thread and returns an already-completed task.
 */
using System.Threading.Tasks;

using UnityEngine;

using CyveZo.Common.Container;

namespace MilaBex.UI.TextureSource
{
    public sealed class EncodedThumbnailTextureSource : ITextureSource
    {
        private readonly EncodedThumbnail _encodedThumbnail;

        public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

        public EncodedThumbnailTextureSource(EncodedThumbnail encodedThumbnail)
        {
            _encodedThumbnail = encodedThumbnail;
        }

        public Task<Texture> Create()
        {
            return Task.FromResult<Texture>(_encodedThumbnail.LoadToTexture2D());
        }
    }
}
