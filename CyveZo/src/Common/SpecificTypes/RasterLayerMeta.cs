/*
 * Holds a snapshot of a raster layer's tiling, its layer revision and one revision per tile, as
 * built by InactiveRasterLayer.GetMeta. Equality compares these values and never pixel data, so a
 * change shows up only through a revision change.
 */
using System;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Common.SpecificTypes
{
    using Revision = CyveZo.Common.Revision.Revision;

    public class RasterLayerMeta
    {
        public TiledBitmapProperty TiledBitmapProperty { get; }
        public Revision Revision { get; }
        public RasterLayerTileMeta[,] Tiles { get; }

        public RasterLayerMeta(
            TiledBitmapProperty tiledBitmapProperty,
            Revision revision,
            RasterLayerTileMeta[,] tiles
        )
        {
            TiledBitmapProperty = tiledBitmapProperty;
            Revision = revision;
            Tiles = tiles;
        }

        public bool Equals(RasterLayerMeta other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The properties must be equal before the tile loop runs, because that loop indexes
            // other.Tiles with this layer's row and column counts.
            if (!TiledBitmapProperty.Equals(other.TiledBitmapProperty))
            {
                return false;
            }

            if (Revision != other.Revision)
            {
                return false;
            }

            var numTileRows = TiledBitmapProperty.numTileRows;
            var numTileCols = TiledBitmapProperty.numTileCols;

            for (var rowIndex = 0; rowIndex < numTileRows; rowIndex++)
            {
                for (var colIndex = 0; colIndex < numTileCols; colIndex++)
                {
                    // Each cell is compared by revision only. A cell for an empty tile holds the
                    // layer's revision, so it matches only a cell with that same revision.
                    if (!Tiles[rowIndex, colIndex].Equals(other.Tiles[rowIndex, colIndex]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var meta = obj as RasterLayerMeta;
            return meta != null && Equals(meta);
        }

        public override int GetHashCode()
        {
            return 0;
        }
    }
}
