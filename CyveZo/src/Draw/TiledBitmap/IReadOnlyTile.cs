using Unity.Collections;

namespace CyveZo.Draw.TiledBitmap
{
    /// <summary>
    /// A tile whose pixels are only read.
    /// </summary>
    public interface IReadOnlyTile<T> where T : struct
    {
        TileSize Size { get; }
        NativeArray<T> Data { get; }
    }
}
