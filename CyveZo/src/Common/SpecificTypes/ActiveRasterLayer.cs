/*
 * Holds an editable raster layer in two forms: a tile-based bitmap in memory and a GPU bitmap
 * built from it for composition. The constructor creates both, plus a per-layer copy of the blit
 * material. If any step fails, it releases whatever was already created and rethrows.
 * GetSubCompositionResult pushes the tiled pixels into the GPU bitmap and hands out its texture.
 * GetMeta and CreateWithInactive convert tile revisions and tile data between this form and an
 * inactive layer. On disposal the three owned resources are moved out into a DisposeData object,
 * which releases them.
 */
using System;
using UnityEngine;
using Unity.Jobs;
using static CyveZo.Common.Algorithm.LayerCompositionUtil;
using CyveZo.Draw.GPUBitmap;
using CyveZo.Draw.TiledBitmap;
using CyveZo.Draw.TextureBlitter;
using CyveZo.Common.Revision;
using CyveZo.Draw.BitmapFormat.RGBA8;
using PixelType = CyveZo.Draw.BitmapFormat.RGBA8.PixelType;


namespace CyveZo.Common.SpecificTypes {
  /// <summary>
  /// ラスタ・レイヤを表します。
  /// </summary>
  public sealed class ActiveRasterLayer : DisposableBase, IRasterLayer, CyveZo.Common.Algorithm.LayerCompositionUtil.IRasterLayer {

    /// <summary>
    /// Owned by this layer. It is not readonly because the TiledBitmap setter swaps in a new bitmap
    /// and disposes the old one.
    /// </summary>
    private UnmanagedReferenceMember<TiledBitmap<PixelType>> _tiledBitmap;
    private readonly UnmanagedReferenceMember<UnityEngine.Material> _blitMaterial;
    private readonly UnmanagedReferenceMember<IGPUBitmap<PixelType, PixelType>> _gpuBitmap;


    /// <summary>
    /// ラスタ・レイヤのパラメータを取得または設定します。
    /// </summary>
    public RasterLayerParameterSet ParameterSet { get; set; }


    /// <summary>
    /// ラスタ・レイヤのタイル・ビットマップを取得または設定します。
    /// </summary>
    public TiledBitmap<PixelType> TiledBitmap {
      get {
        DisposeCheck();
        return this._tiledBitmap.Body;
      }
      set {
        DisposeCheck();
        // Assigning the bitmap already held returns early; otherwise the dispose on the next line
        // would destroy the bitmap that is being kept.
        if (this._tiledBitmap.Body == value) return;
        // The layer takes ownership of value and disposes the previous bitmap, so callers must not
        // use the old one after assignment.
        this._tiledBitmap.MoveOut().Dispose();
        this._tiledBitmap = new UnmanagedReferenceMember<TiledBitmap<PixelType>>(value);
      }
    }


    public ActiveRasterLayer(TiledBitmapProperty tiledBitmapProperty, Revision.Revision revision, RasterLayerParameterSet parameterSet) {
      try {
        // The parameters are deep-copied so that later changes to the caller's set do not affect
        // this layer.
        this.ParameterSet = parameterSet.CloneSpecificDeep();
        this._tiledBitmap = new UnmanagedReferenceMember<TiledBitmap<PixelType>>(new TiledBitmap<PixelType>(tiledBitmapProperty, revision));

        // Instantiate makes a per-layer copy of the loaded material, and that copy is what gets
        // destroyed on disposal or failure.
        this._blitMaterial = new UnmanagedReferenceMember<UnityEngine.Material>(UnityEngine.Object.Instantiate(Resources.Load<UnityEngine.Material>("CyveZo/Draw/BlitMaterial")));
        if (this._blitMaterial == null) {
          throw new InvalidOperationException("Failed to load CyveZo/Draw/BlitMaterial");
        }

        var rta = new RenderTextureCreator();
        var pta = new PatchTextureCreator();
        var ptu = new PatchTextureUpdater();

        // The blitter gets its own further copy of the per-layer material.
        var blitterMaterial = new UnityEngine.Material(this._blitMaterial.Body);
        var tb = new DrawTextureBlitter(blitterMaterial);

        var bmp = new PatchUpdateGPUBitmap<PixelType, PixelType>(rta, pta, ptu, tb, tiledBitmapProperty);

        this._gpuBitmap = new UnmanagedReferenceMember<IGPUBitmap<PixelType, PixelType>>(bmp);
      } catch (Exception) {
        // Fields that are still null were never created, so only the resources built before the
        // failure are released.
        if (this._tiledBitmap != null) {
          this._tiledBitmap.MoveOut().Dispose();
        }

        if (this._blitMaterial != null) {
          UnityEngine.Object.Destroy(this._blitMaterial.MoveOut());
        }

        if (this._gpuBitmap != null) {
          this._gpuBitmap.MoveOut().Dispose();
        }

        // Suppressing finalization keeps the finalizer from running for this half-built instance,
        // whose resources were just released here.
        GC.SuppressFinalize(this);

        throw;
      }
    }


    /// <inheritdoc />
    public SubCompositionResult GetSubCompositionResult(JobHandle dependency) {
      DisposeCheck();
      var bmp = this._gpuBitmap.Body;
      var tb = this._tiledBitmap.Body;

      // Update is called with the tiled bitmap and the job dependency each time a result is
      // requested, before Texture is read.
      bmp.Update(tb, dependency);

      // The texture is returned as borrowed: it stays owned by the GPU bitmap, which this layer
      // disposes.
      return SubCompositionResult.CreateBorrowedExternal(bmp.Texture);
    }


    public RasterLayerMeta GetMeta() {
      DisposeCheck();
      var tb = this._tiledBitmap.Body;
      var prop = tb.property;
      var revision = tb.Revision;

      int numRows = prop.numTileRows;
      int numCols = prop.numTileCols;

      // Holds one entry per tile, indexed [row, column], with that tile's revision; for example, 3
      // tile rows by 4 tile columns give 12 entries.
      var tileMeta = new RasterLayerTileMeta[numRows, numCols];
      for (var r = 0; r < numRows; r++) {
        for (var c = 0; c < numCols; c++) {
          tileMeta[r, c] = new RasterLayerTileMeta(tb.GetRevision(new TileCoord(r, c)));
        }
      }

      return new RasterLayerMeta(prop, revision, tileMeta);
    }


    public static ActiveRasterLayer CreateWithInactive(InactiveRasterLayer inactive) {
      var rasterLayer = new ActiveRasterLayer(inactive.TiledBitmapProperty, inactive.Revision, inactive.ParameterSet);

      for (var r = 0; r < inactive.TiledBitmapProperty.numTileRows; r++) {
        for (var c = 0; c < inactive.TiledBitmapProperty.numTileCols; c++) {
          var tile = inactive.Tiles[r, c];
          // Null tiles in the inactive layer are skipped, and those tiles are left untouched in
          // the new bitmap.
          if (tile == null) continue;

          var tileCoord = new TileCoord(r, c);

          // The tile is made writable with the inactive tile's revision, so the copied pixels keep
          // that revision.
          var bitmap = rasterLayer._tiledBitmap.Body.EnsureAndGetTileWritable(tileCoord, tile.revision);
          bitmap.Data.CopyFrom(tile.data);
        }
      }

      return rasterLayer;
    }



    /// <summary>
    /// Each MoveOut detaches a resource from its member and hands ownership to the DisposeData
    /// object.
    /// </summary>
    protected override IDisposeData MoveToDisposeData() {
      return new DisposeData(
        this._tiledBitmap.MoveOut(),
        this._blitMaterial.MoveOut(),
        this._gpuBitmap.MoveOut()
      );
    }

    private sealed class DisposeData : IDisposeData {
      private readonly TiledBitmap<PixelType> tiledBitmap;
      private readonly UnityEngine.Material blitMaterial;
      private readonly IGPUBitmap<PixelType, PixelType> gpuBitmap;

      public DisposeData(
        TiledBitmap<PixelType> tiledBitmap,
        UnityEngine.Material blitMaterial,
        IGPUBitmap<PixelType, PixelType> gpuBitmap
      ) {
        this.tiledBitmap = tiledBitmap;
        this.blitMaterial = blitMaterial;
        this.gpuBitmap = gpuBitmap;
      }


      /// <summary>
      /// Releases the tiled bitmap, destroys the per-layer material copy, then disposes the GPU
      /// bitmap.
      /// </summary>
      public void DoDispose() {
        this.tiledBitmap.Dispose();

        UnityEngine.Object.Destroy(this.blitMaterial);

        this.gpuBitmap.Dispose();
      }
    }
  }
}
