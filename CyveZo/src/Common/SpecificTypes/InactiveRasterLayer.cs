/*
 * Holds a raster layer outside active editing as a grid of RGBA8 tiles, where a null cell stands
 * for a tile whose bytes are all zero. It converts the layer to and from PNG data, flat RGBA byte
 * arrays and textures. DecomposeTiles splits a row-major RGBA byte buffer into tiles and
 * ComposeTiles joins them back, so PNG loading and saving both pass through these two methods.
 * CreateNewWithActive copies an active tiled bitmap into this form, and
 * CreateSyncedWithTiledBitmap does the same while reusing tiles whose revision has not changed.
 * GetMeta reports per-tile revisions, which is what layer meta equality compares.
 */
using System;
using UnityEngine;
using static CyveZo.Common.Algorithm.LayerCompositionUtil;
using RGBA8 = CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Protobuf.Specifics;

namespace CyveZo.Common.SpecificTypes
{
    using Revision = CyveZo.Common.Revision.Revision;

    public sealed class InactiveRasterLayer : IRasterLayer, CyveZo.Common.Algorithm.LayerCompositionUtil.IRasterLayer
    {
        public TiledBitmapProperty TiledBitmapProperty { get; private set; }
        public Revision Revision { get; private set; }        
        public RasterLayerTile[,] Tiles { get; private set; }
        public RasterLayerParameterSet ParameterSet { get; set; }

        /// <summary>
        /// Leaves the property and tiles null. Every caller in this class fills them straight
        /// after, because most methods read TiledBitmapProperty without a null check.
        /// </summary>
        private InactiveRasterLayer()
        {
            TiledBitmapProperty = null;
            Tiles = null;
            ParameterSet = new RasterLayerParameterSet();
        }

        /// <summary>
        /// Creates an empty layer: every tile cell starts null, which ComposeTiles renders as zero
        /// bytes and GetMeta reports with the layer revision.
        /// </summary>
        public InactiveRasterLayer(
            BitmapSize bitmapSize,
            Revision revision
        )
        {
            TiledBitmapProperty = new TiledBitmapProperty(
                bitmapSize,
                EditableImage.tileSize
            );
            Revision = revision;
            Tiles = new RasterLayerTile[TiledBitmapProperty.numTileRows, TiledBitmapProperty.numTileCols];
            ParameterSet = new RasterLayerParameterSet();
        }

        /// <summary>
        /// rgbaBytes must hold 4 bytes per pixel in row-major order for bitmapSize. DecomposeTiles
        /// runs last because it reads the property, the revision and the tile grid set above it.
        /// </summary>
        public InactiveRasterLayer(
            BitmapSize bitmapSize,
            byte[] rgbaBytes,
            Revision revision
        )
        {
            TiledBitmapProperty = new TiledBitmapProperty(
                bitmapSize,
                EditableImage.tileSize
            );
            Revision = revision;
            Tiles = new RasterLayerTile[TiledBitmapProperty.numTileRows, TiledBitmapProperty.numTileCols];
            ParameterSet = new RasterLayerParameterSet();
            DecomposeTiles(rgbaBytes);
        }

        public InactiveRasterLayer(
            int schemaVersion,
            TiledBitmapProperty tiledBitmapProperty,
            RasterLayer serialized
        )
        {
            // FromProtobuf sets every field, so these nulls are overwritten.
            TiledBitmapProperty = null;
            Tiles = null;
            ParameterSet = null;
            FromProtobuf(schemaVersion, tiledBitmapProperty, serialized);
        }

        public void FromProtobuf(
            int schemaVersion,
            TiledBitmapProperty tiledBitmapProperty,
            RasterLayer serialized
        )
        {
            TiledBitmapProperty = tiledBitmapProperty;
            // This must be set before DecomposeTiles runs, because DecomposeTiles stamps this
            // revision on every non-empty tile it creates.
            Revision = Revision.FirstModified;
            Tiles = new RasterLayerTile[tiledBitmapProperty.numTileRows, tiledBitmapProperty.numTileCols];
            ParameterSet = new RasterLayerParameterSet()
            {
                AlphaLocked = serialized.AlphaLocked,
            };
            // The decoded width and height are discarded. The pixel data is taken to match
            // tiledBitmapProperty's bitmap size, because DecomposeTiles indexes it by that size.
            const bool _gammaIndependent = true;
            DecomposeTiles(
                PNGUtil.LoadPNGToRGBABytes(
                    serialized.Data.ToByteArray(),
                    _gammaIndependent,
                    out var _width,
                    out var _height
                )
            );
        }

        public RasterLayer ToProtobuf()
        {
            // ComposeTiles fills empty tiles with zero bytes, so those areas save as transparent
            // black and load back as null tiles.
            const bool _gammaIndependent = true;
            return new RasterLayer()
            {
                Data = Google.Protobuf.ByteString.CopyFrom(
                    PNGUtil.SavePNGFromRGBABytes(
                        ComposeTiles(),
                        _gammaIndependent,
                        TiledBitmapProperty.bitmapSize.x,
                        TiledBitmapProperty.bitmapSize.y
                    )
                ),
                AlphaLocked = ParameterSet.AlphaLocked,
            };
        }

        /// <summary>
        /// A new tile grid is made, but its cells point at the same RasterLayerTile objects, whose
        /// fields are readonly. The property object is shared, and the parameter set is copied.
        /// </summary>
        public InactiveRasterLayer CloneSpecificDeep()
        {
            var result = new InactiveRasterLayer();
            result.TiledBitmapProperty = TiledBitmapProperty;
            result.Revision = Revision;
            result.Tiles = new RasterLayerTile[TiledBitmapProperty.numTileRows, TiledBitmapProperty.numTileCols];

            result.ParameterSet = ParameterSet.CloneSpecificDeep();

            for (var rowIndex = 0; rowIndex < TiledBitmapProperty.numTileRows; rowIndex++)
            {
                for (var colIndex = 0; colIndex < TiledBitmapProperty.numTileCols; colIndex++)
                {
                    result.Tiles[rowIndex, colIndex] = Tiles[rowIndex, colIndex];
                }
            }

            return result;
        }

        /// <summary>
        /// active.TiledBitmap must have the same TiledBitmapProperty as this layer, or the sync
        /// throws.
        /// </summary>
        public InactiveRasterLayer CreateSyncedWithActive(
            ActiveRasterLayer active
        )
        {
            var tiledBitmap = active.TiledBitmap;
            return CreateSyncedWithTiledBitmap(tiledBitmap);
        }

        public InactiveRasterLayer CreateSyncedWithTiledBitmap(
            TiledBitmap<RGBA8.PixelType> tiledBitmap
        )
        {
            // Tile grids are indexed by this property's row and column counts, so a bitmap with
            // other dimensions could not be matched tile for tile.
            if (TiledBitmapProperty != tiledBitmap.property)
            {
                throw new ArgumentException(
                    $"TiledBitmapProperty mismatch: {TiledBitmapProperty} {tiledBitmap.property}"
                );
            }

            var result = new InactiveRasterLayer();
            result.TiledBitmapProperty = TiledBitmapProperty;
            result.Revision = tiledBitmap.Revision;
            result.Tiles = new RasterLayerTile[TiledBitmapProperty.numTileRows, TiledBitmapProperty.numTileCols];
            result.ParameterSet = ParameterSet.CloneSpecificDeep();

            for (var rowIndex = 0; rowIndex < TiledBitmapProperty.numTileRows; rowIndex++)
            {
                for (var colIndex = 0; colIndex < TiledBitmapProperty.numTileCols; colIndex++)
                {
                    var coord = new TileCoord(rowIndex, colIndex);
                    var tileData = tiledBitmap.GetTileReadOnly(coord);
                    if (tileData == null)
                    {
                        result.Tiles[rowIndex, colIndex] = null;
                        continue;
                    }

                    // A tile whose revision matches the bitmap's is reused, so an unchanged tile
                    // costs no copy. For example, if only tile (0,1) was drawn on since the last
                    // sync, only that tile's pixels are copied and every other non-empty tile is
                    // shared with this layer.
                    var synced = Tiles[rowIndex, colIndex];
                    var tileRevision = tiledBitmap.GetRevision(coord);
                    if (synced != null && synced.revision == tileRevision)
                    {
                        result.Tiles[rowIndex, colIndex] = synced;
                        continue;
                    }

                    // ToArray copies the pixels, so later edits to the active bitmap leave this
                    // tile unchanged.
                    result.Tiles[rowIndex, colIndex] = new RasterLayerTile(
                        TiledBitmapProperty.tileSize,
                        tileRevision,
                        tileData.Data.ToArray()
                    );
                }
            }

            return result;
        }

        /// <summary>
        /// There is no earlier inactive layer to reuse tiles from, so every non-null tile of the
        /// active bitmap is copied. The parameter set is cloned from the active layer.
        /// </summary>
        public static InactiveRasterLayer CreateNewWithActive(
            ActiveRasterLayer active
        )
        {
            var result = new InactiveRasterLayer();

            var property = active.TiledBitmap.property;
            result.TiledBitmapProperty = property;
            result.Revision = active.TiledBitmap.Revision;
            result.Tiles = new RasterLayerTile[property.numTileRows, property.numTileCols];

            result.ParameterSet = active.ParameterSet.CloneSpecificDeep();

            for (var rowIndex = 0; rowIndex < property.numTileRows; rowIndex++)
            {
                for (var colIndex = 0; colIndex < property.numTileCols; colIndex++)
                {
                    var coord = new TileCoord(rowIndex, colIndex);
                    var revision = active.TiledBitmap.GetRevision(coord);
                    var tile = active.TiledBitmap.GetTileReadOnly(coord);
                    if (tile == null)
                    {
                        result.Tiles[rowIndex, colIndex] = null;
                        continue;
                    }

                    result.Tiles[rowIndex, colIndex] = new RasterLayerTile(
                        property.tileSize,
                        revision,
                        tile.Data.ToArray()
                    );
                }
            }

            return result;
        }

        /// <summary>
        /// Splits a row-major RGBA8 buffer into tiles and leaves any tile whose bytes are all zero
        /// as null. For a bitmap 256 wide with 64×64 tiles, tile (1,2) at inner pixel (3,5) maps to
        /// bitmap row 67 and column 133. That gives byte offset (67×256+133)×4 = 69140 and tile
        /// index 3×64+5 = 197. TiledBitmapProperty, Revision and Tiles must be set first.
        /// </summary>
        private void DecomposeTiles(
            byte[] bitmapData
        )
        {
            var bitmapWidth = TiledBitmapProperty.bitmapSize.x;
            var _bitmapHeight = TiledBitmapProperty.bitmapSize.y;

            var tileWidth = TiledBitmapProperty.tileSize.x;
            var tileHeight = TiledBitmapProperty.tileSize.y;

            var numTileRows = TiledBitmapProperty.numTileRows;
            var numTileCols = TiledBitmapProperty.numTileCols;

            var tilePixels = new RGBA8.PixelType[TiledBitmapProperty.tileSize.NumPixels];

            for (var tileRowIndex = 0; tileRowIndex < numTileRows; tileRowIndex++)
            for (var tileColIndex = 0; tileColIndex < numTileCols; tileColIndex++)
            {
                var belongsToLayer = false;

                for (var tileInnerRowIndex = 0; tileInnerRowIndex < tileHeight; tileInnerRowIndex++)
                for (var tileInnerColIndex = 0; tileInnerColIndex < tileWidth; tileInnerColIndex++)
                {
                    var bitmapRowIndex = (tileRowIndex * tileHeight) + tileInnerRowIndex;
                    var bitmapColIndex = (tileColIndex * tileWidth) + tileInnerColIndex;

                    var bitmapPixelBegin = ((bitmapRowIndex * bitmapWidth) + bitmapColIndex) * 4;
                    var tilePixelIndex = (tileInnerRowIndex * tileWidth) + tileInnerColIndex;

                    var r = bitmapData[bitmapPixelBegin + 0];
                    var g = bitmapData[bitmapPixelBegin + 1];
                    var b = bitmapData[bitmapPixelBegin + 2];
                    var a = bitmapData[bitmapPixelBegin + 3];

                    // A tile counts as part of the layer if any pixel has a non-zero channel,
                    // including colour under zero alpha.
                    belongsToLayer |= r != 0 || g != 0 || b != 0 || a != 0;

                    tilePixels[tilePixelIndex] = new RGBA8.PixelType()
                    {
                        r = r,
                        g = g,
                        b = b,
                        a = a,
                    };
                }

                if (!belongsToLayer)
                {
                    // The scratch array is kept for the next tile. Every one of its pixels is
                    // written again, so no values carry over.
                    Tiles[tileRowIndex, tileColIndex] = null;
                    continue;
                }

                Tiles[tileRowIndex, tileColIndex] = new RasterLayerTile(
                    TiledBitmapProperty.tileSize,
                    Revision,
                    tilePixels
                );
                // RasterLayerTile keeps the array it is given, so a fresh buffer is needed before
                // the next tile overwrites it.
                tilePixels = new RGBA8.PixelType[TiledBitmapProperty.tileSize.NumPixels];
            }
        }

        /// <summary>
        /// Inverse of DecomposeTiles, using the same index math. It writes each tile's pixels into
        /// a zero-filled row-major buffer of 4 bytes per pixel, so null tiles stay as zeros.
        /// </summary>
        public byte[] ComposeTiles()
        {
            var bitmapWidth = TiledBitmapProperty.bitmapSize.x;
            var _bitmapHeight = TiledBitmapProperty.bitmapSize.y;

            var tileWidth = TiledBitmapProperty.tileSize.x;
            var tileHeight = TiledBitmapProperty.tileSize.y;

            var numTileRows = TiledBitmapProperty.numTileRows;
            var numTileCols = TiledBitmapProperty.numTileCols;

            var bitmapData = new byte[TiledBitmapProperty.bitmapSize.NumPixels * 4];

            for (var tileRowIndex = 0; tileRowIndex < numTileRows; tileRowIndex++)
            for (var tileColIndex = 0; tileColIndex < numTileCols; tileColIndex++)
            {
                var tileData = Tiles[tileRowIndex, tileColIndex];
                if (tileData == null)
                {
                    continue;
                }

                var tilePixels = tileData.data;

                for (var tileInnerRowIndex = 0; tileInnerRowIndex < tileHeight; tileInnerRowIndex++)
                for (var tileInnerColIndex = 0; tileInnerColIndex < tileWidth; tileInnerColIndex++)
                {
                    var bitmapRowIndex = (tileRowIndex * tileHeight) + tileInnerRowIndex;
                    var bitmapColIndex = (tileColIndex * tileWidth) + tileInnerColIndex;
                    var bitmapPixelBegin = ((bitmapRowIndex * bitmapWidth) + bitmapColIndex) * 4;

                    var tilePixelIndex = (tileInnerRowIndex * tileWidth) + tileInnerColIndex;
                    var pixel = tilePixels[tilePixelIndex];

                    bitmapData[bitmapPixelBegin + 0] = pixel.r;
                    bitmapData[bitmapPixelBegin + 1] = pixel.g;
                    bitmapData[bitmapPixelBegin + 2] = pixel.b;
                    bitmapData[bitmapPixelBegin + 3] = pixel.a;
                }
            }

            return bitmapData;
        }

        /// <summary>
        /// Null tiles report the layer's own revision, so two layer metas match only when the layer
        /// revision and every cell's revision agree.
        /// </summary>
        public RasterLayerMeta GetMeta()
        {
            var numTileRows = TiledBitmapProperty.numTileRows;
            var numTileCols = TiledBitmapProperty.numTileCols;

            var tileMetaArray = new RasterLayerTileMeta[numTileRows, numTileCols];

            for (var tileRowIndex = 0; tileRowIndex < numTileRows; tileRowIndex++)
            for (var tileColIndex = 0; tileColIndex < numTileCols; tileColIndex++)
            {
                tileMetaArray[tileRowIndex, tileColIndex] =
                    Tiles[tileRowIndex, tileColIndex]?.GetMeta()
                    ?? new RasterLayerTileMeta(Revision);
            }

            return new RasterLayerMeta(TiledBitmapProperty, Revision, tileMetaArray);
        }

        public SubCompositionResult GetSubCompositionResult(global::Unity.Jobs.JobHandle dependency)
        {
            var rgbaBytes = ComposeTiles();

            // Uploads the composed bytes to the texture. makeNoLongerReadable drops the CPU-side
            // copy, so the pixels cannot be read back from script afterwards.
            var texture2D = CreateTexture2D();
            texture2D.SetPixelData(rgbaBytes, 0);
            texture2D.Apply(updateMipmaps: false, makeNoLongerReadable: true);

            return SubCompositionResult.CreateOwnedTemporary(texture2D);
        }

        /// <summary>
        /// RGBA32 matches ComposeTiles' layout of four bytes per pixel, and linear: false marks the
        /// data as sRGB.
        /// </summary>
        private Texture2D CreateTexture2D()
        {
            return new Texture2D(
                TiledBitmapProperty.bitmapSize.x,
                TiledBitmapProperty.bitmapSize.y,
                TextureFormat.RGBA32,
                mipChain: false,
                linear: false
            );
        }

        /// <summary>
        /// Same as CloneSpecificDeep: tiles are shared and no name changes, because names live in
        /// the tree parameter set.
        /// </summary>
        public InactiveRasterLayer Duplicate()
        {
            return CloneSpecificDeep();
        }
    }
}
