using System;

namespace CyveZo.Draw.TiledBitmap
{
    public sealed partial class TiledBitmap<T>
    {
        /// <summary>
        /// Releases every tile handle this bitmap holds; snapshots keep their own handles.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            foreach (var revisionedTile in revisionedTiles)
            {
                revisionedTile.tile?.Dispose();
            }
            disposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
