/*
 * Describes a tiled bitmap's pixel size, tile size and the number of tile rows and columns needed
 * to cover it. Its value equality lets bitmaps and GPU bitmaps check that they share a layout.
 */
#nullable enable

using System;

namespace CyveZo.Draw.TiledBitmap
{
    public sealed class TiledBitmapProperty : IEquatable<TiledBitmapProperty>
    {
        public readonly BitmapSize bitmapSize;
        public readonly TileSize tileSize;
        /// <summary>
        /// Rounded up, so the last row or column of tiles may reach past the bitmap's edge.
        /// </summary>
        public readonly int numTileRows;
        public readonly int numTileCols;

        /// <summary>
        /// Rejects a bitmap size or tile size whose NumPixels is 0.
        /// </summary>
        public TiledBitmapProperty(BitmapSize bitmapSize, TileSize tileSize)
        {
            if (bitmapSize.NumPixels == 0)
            {
                throw new ArgumentException("bitmapSize is invalid, # of pixels is 0");
            }
            if (tileSize.NumPixels == 0)
            {
                throw new ArgumentException("tileSize is invalid, # of pixels is 0");
            }
            this.bitmapSize = bitmapSize;
            this.tileSize = tileSize;
            GetNumTiles(bitmapSize, tileSize, out numTileRows, out numTileCols);
        }

        private static void GetNumTiles(BitmapSize bitmapSize, TileSize tileSize, out int numRows, out int numCols)
        {
            numRows = DivideAndRoundUp(bitmapSize.y, tileSize.y);
            numCols = DivideAndRoundUp(bitmapSize.x, tileSize.x);
        }

        /// <summary>
        ///  Returns (int)Math.Ceiling((double)divident / (double)divisor)
        /// </summary>
        /// <param name="divident">被除数</param>
        /// <param name="divisor">除数</param>
        /// <returns>(int)Math.Ceiling((double)divident / (double)divisor)</returns>
        private static int DivideAndRoundUp(int divident, int divisor)
        {
            // For 1000 pixels and 256-pixel tiles, 1000 / 256 is 3 with remainder 232, so the
            // result is 4.
            return divident / divisor + (divident % divisor == 0 ? 0 : 1);
        }

        /// <summary>
        /// Compares every field; the tile counts follow from the sizes, so in effect the sizes
        /// decide the result.
        /// </summary>
        bool IEquatable<TiledBitmapProperty>.Equals(TiledBitmapProperty? other)
        {
            if (other == null)
            {
                return false;
            }
            return bitmapSize.Equals(other.bitmapSize)
                && tileSize.Equals(other.tileSize)
                && numTileRows == other.numTileRows
                && numTileCols == other.numTileCols;
        }

        public static bool operator ==(TiledBitmapProperty? left, TiledBitmapProperty? right)
        {
            // Casts to object so the null checks do not call this operator recursively.
            if ((object?)left == null && (object?)right == null)
            {
                return true;
            } 
            else if((object?)left == null || (object?)right == null)
            {
                return false;
            } 
            else
            {
                // Calls Equals(object), which routes to the IEquatable implementation.
                return left.Equals(right);
            }
        }
        
        public static bool operator !=(TiledBitmapProperty? left, TiledBitmapProperty? right)
        {
            return !(left == right);
        }

        public override bool Equals(object? obj)
        {
            var other = obj as TiledBitmapProperty;
            if (other == null)
            {
                return false;
            }
            return ((IEquatable<TiledBitmapProperty>)this).Equals(other);
        }

        /// <summary>
        /// Constant, so equal instances always share a hash, and every instance lands in the same
        /// hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
