/*
 * Stores an image as a grid of tiles, each paired with the revision at which it was last written
 * or cleared. Tiles are created on first write, and a tile that is absent is null. Writers call
 * EnsureAndGetTileWritable or ClearTile with a revision, and readers such as the GPU bitmaps
 * compare GetRevision against what they last saw. CreateSnapshot copies the grid and takes a
 * snapshot of every existing tile. Construction needs a SynchronizationContext, which the
 * finalizer uses to post disposal back to that thread.
 */
#nullable enable

using System;
using System.Diagnostics;
using System.Threading;
using CyveZo.Common.Revision;

namespace CyveZo.Draw.TiledBitmap
{
    public sealed partial class TiledBitmap<T> : IDisposable where T : struct
    {
        private readonly SynchronizationContext synchronizationContext;
        public readonly TiledBitmapProperty property;
        /// <summary>
        /// Indexed [row, col]; default entries have a null tile and a default revision.
        /// </summary>
        private readonly RevisionedTile[,] revisionedTiles;
        /// <summary>
        /// Revision of the bitmap as a whole; it is set at construction, copied into snapshots and
        /// not changed by the tile methods shown.
        /// </summary>
        public Revision Revision { get; private set; }

        private bool disposed;
        /// <summary>
        /// Included in the finalizer's log message; the constructor sets it to null.
        /// </summary>
        private readonly StackTrace? stacktrace;

        private struct RevisionedTile
        {
            public Revision revision;
            public Tile<T>? tile;
        }
        
        /// <summary>
        /// Each failed check sets disposed first, so the finalizer, which runs even after a failed
        /// constructor, skips cleanup.
        /// </summary>
        public TiledBitmap(TiledBitmapProperty property, Revision revision)
        {
            if (property == null)
            {
                disposed = true;
                throw new ArgumentNullException(nameof(property));
            }
            if (revision.IsInvalid)
            {
                disposed = true;
                throw new ArgumentException($"{nameof(revision)} is invalid ({revision})");
            }
            if (SynchronizationContext.Current == null)
            {
                disposed = true;
                throw new InvalidOperationException("Current is null");
            }
            synchronizationContext = SynchronizationContext.Current;

            this.property = property;
            Revision = revision;
            disposed = false;
            stacktrace = null;
            
            revisionedTiles = new RevisionedTile[property.numTileRows, property.numTileCols];
        }

        /// <summary>
        /// Empty tiles stay empty in the snapshot, and non-empty ones keep their revision and get
        /// their own tile snapshot. The copy is built through the constructor, so the calling
        /// thread also needs a SynchronizationContext.
        /// </summary>
        public TiledBitmap<T> CreateSnapshot()
        {
            var snapshot = new TiledBitmap<T>(property, Revision);
            for(int row = 0; row < property.numTileRows; row++)
            {
                for(int col = 0; col < property.numTileCols; col++)
                {
                    var rt = revisionedTiles[row, col];
                    if (rt.tile != null)
                    {
                        snapshot.revisionedTiles[row, col] = new RevisionedTile
                        {
                            revision = rt.revision,
                            tile = rt.tile.CreateSnapshot()
                        };
                    }
                }
            }
            return snapshot;
        }
        
        /// <summary>
        /// Out-of-range coordinates throw IndexOutOfRangeException from the array access, here and
        /// in the other tile methods.
        /// </summary>
        public Revision GetRevision(TileCoord tileCoord)
        {
            return revisionedTiles[tileCoord.row, tileCoord.col].revision;
        }
        
        /// <summary>
        /// Null when the tile has never been written or has been cleared.
        /// </summary>
        public IReadOnlyTile<T>? GetTileReadOnly(TileCoord tileCoord)
        {
            return revisionedTiles[tileCoord.row, tileCoord.col].tile;
        }

        /// <summary>
        /// Returns a tile that can be written in place and stamps the given revision on it, even
        /// when the tile already existed.
        /// </summary>
        public IWritableTile<T> EnsureAndGetTileWritable(TileCoord tileCoord, Revision revision)
        {
            var oldTile = revisionedTiles[tileCoord.row, tileCoord.col];
            // A missing tile becomes a cleared one, and a frozen tile is replaced by a non-frozen
            // copy of its data; otherwise the existing tile is reused.
            var newTile = oldTile.tile switch
            {
                null => Tile<T>.CreateCleared(this.property.tileSize),
                var x when x.IsFrozen => Tile<T>.CreateInitialized(this.property.tileSize, false, x.Data),
                var x => x
            };
            // Disposes the frozen tile once a replacement exists; a reused tile is left alone.
            if (!ReferenceEquals(oldTile.tile, newTile)) oldTile.tile?.Dispose();
            
            revisionedTiles[tileCoord.row, tileCoord.col] = new RevisionedTile
            {
                revision = revision,
                tile = newTile
            };
            return newTile;
        }

        /// <summary>
        /// The entry takes the new revision, so observers see the cleared tile as changed.
        /// </summary>
        public void ClearTile(TileCoord tileCoord, Revision revision)
        {
            var rt = revisionedTiles[tileCoord.row, tileCoord.col];
            rt.tile?.Dispose();
            revisionedTiles[tileCoord.row, tileCoord.col] = new RevisionedTile
            {
                revision = revision,
                tile = null
            };
        }

        /// <summary>
        /// Posts the warning and Dispose to the captured context instead of running them on the
        /// finalizer thread.
        /// </summary>
        ~TiledBitmap()
        {
            if (!disposed)
            {
                synchronizationContext.Post(state =>
                {
                    UnityEngine.Debug.LogException(new InvalidOperationException(
                        $"{nameof(TiledBitmap)} is not disposed" +
                        $"\nstacktrace:\n{stacktrace}"
                    ));
                    Dispose();
                }, null);
            }
        }
    }
}
