using Unity.Collections;

namespace CyveZo.Draw.TiledBitmap
{
    /// <summary>
    /// A tile that is not frozen, so its pixels may be written.
    /// </summary>
    public interface IWritableTile<T> where T : struct
    {
        TileSize Size { get; }
        NativeArray<T> Data { get; }
    }
}
