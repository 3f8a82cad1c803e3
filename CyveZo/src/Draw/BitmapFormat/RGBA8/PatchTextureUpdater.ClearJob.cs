using System;

namespace CyveZo.Draw.BitmapFormat.RGBA8
{
    public sealed partial class PatchTextureUpdater
    {
        private partial struct ClearJob
        {
            /// <summary>
            /// Writes transparent pixels over the tile's place in the patch, clipped at the bitmap
            /// edge the same way as UpdateJob.
            /// </summary>
            public unsafe void Execute()
            {
                var offsetY = tileSize.y * tileCoord.row;
                var offsetX = tileSize.x * tileCoord.col;
                var tileCountY = Math.Min(tileSize.y, bitmapSize.y - offsetY);
                var tileCountX = Math.Min(tileSize.x, bitmapSize.x - offsetX);

                for (var j = 0; j < tileCountY; j++)
                {
                    for (var i = 0; i < tileCountX; i++)
                    {
                        destination[(offsetY + j) * destBitmapSize.x + offsetX + i] = default(PixelType);
                    }
                }
            }
        }
    }
}
