/*
 * Builds a texture matching the bitmap size in RGBA32, without a mip chain and with sRGB sampling,
 * then applies it once while keeping it CPU-readable.
 */
using UnityEngine;
using CyveZo.Draw.GPUBitmap;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.BitmapFormat.RGBA8
{
    public sealed class PatchTextureCreator : PatchUpdateGPUBitmap<PixelType, PixelType>.IPatchTextureCreator
    {
        public Texture2D Create(BitmapSize bitmapSize)
        {
            var patchTexture2D = new Texture2D(bitmapSize.x, bitmapSize.y, TextureFormat.RGBA32, false, false);
            patchTexture2D.Apply(false, false);
            return patchTexture2D;
        }
    }
}
