/*
 * Supplies a layer's thumbnail as a texture. Create runs a synchronous engine query for the
 * layer's RGBA pixels at the configured size and uploads them into a new Texture2D without
 * mipmaps. MarkNeedsUpdate only raises NeedsUpdateMarked; any listener decides when to call Create
 * again.
 */
using System.Threading.Tasks;
using UnityEngine;
using MilaBex.Studio.Engine;
using MilaBex.UI.TextureSource;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Editing.Query;

namespace MilaBex.Studio.TextureEditor.Layer.Model
{
    public sealed class ThumbnailTextureSource : ITextureSource
    {
        private readonly Engine.Model _engine;
        private readonly EditableImageRasterLayerPath _path;
        private readonly BitmapSize _size;
        
        public event ITextureSource.NeedsUpdateMarkedHandler NeedsUpdateMarked;

        public ThumbnailTextureSource(Engine.Model engine, EditableImageRasterLayerPath path, BitmapSize size)
        {
            _engine = engine;
            _path = path;
            _size = size;
        }

        public async Task<UnityEngine.Texture> Create()
        {
            var data = _engine.Context.ExecuteSyncQuery(new GetRasterLayerThumbnailQuery(_path, _size));
            var texture2d = new Texture2D(_size.x, _size.y, TextureFormat.RGBA32, false, false);
            // For RGBA32 the byte array must hold width × height × 4 bytes, for example 64 × 64 ×
            // 4 = 16384.
            texture2d.LoadRawTextureData(data.rgbaBytes);
            // Uploads to the GPU without updating mipmaps, and makes the texture no longer
            // readable, which frees the CPU-side pixel copy.
            texture2d.Apply(false, true);
            return texture2d;
        }

        public void MarkNeedsUpdate()
        {
            NeedsUpdateMarked?.Invoke();
        }
    }
}
