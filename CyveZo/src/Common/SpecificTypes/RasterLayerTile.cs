/*
 * A fixed-size block of RGBA8 pixels stamped with the revision it was made at, plus a value-type
 * meta that holds just that revision for cheap comparison. The constructor rejects an invalid
 * revision, a null array, a size of zero pixels and an array that is not exactly one tile long.
 */
using System;
using RGBA8 = CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Common.SpecificTypes
{
    using Revision = CyveZo.Common.Revision.Revision;

    public sealed class RasterLayerTile
    {
        public readonly TileSize size;
        public readonly Revision revision;
        public readonly RGBA8.PixelType[] data;

        public RasterLayerTile(
            TileSize size,
            Revision revision,
            RGBA8.PixelType[] data
        )
        {
            if (revision.IsInvalid)
            {
                throw new ArgumentException($"Revision: {revision} is invalid");
            }
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            if (size.NumPixels == 0)
            {
                throw new ArgumentException("size is invalid, # of pixels is 0");
            }
            if (data.Length != size.NumPixels)
            {
                throw new ArgumentException("data.Length is invalid");
            }

            this.size = size;
            this.revision = revision;
            // The array is kept, not copied, so callers must hand over a buffer they no longer
            // write to.
            this.data = data;
        }

        public RasterLayerTileMeta GetMeta()
        {
            return new RasterLayerTileMeta(revision);
        }
    }

    public readonly struct RasterLayerTileMeta : IEquatable<RasterLayerTileMeta>
    {
        public readonly Revision revision;

        public RasterLayerTileMeta(Revision revision)
        {
            this.revision = revision;
        }

        public override bool Equals(object obj)
        {
            if (obj is RasterLayerTileMeta tileMeta)
            {
                return Equals(tileMeta);
            }

            return false;
        }

        /// <summary>
        /// Two tile metas are equal exactly when their revisions are equal; pixels and size play no
        /// part.
        /// </summary>
        public bool Equals(RasterLayerTileMeta other)
        {
            return revision == other.revision;
        }

        public override int GetHashCode()
        {
            // A constant hash, consistent with the revision-only Equals.
            return 0;
        }
    }
}
