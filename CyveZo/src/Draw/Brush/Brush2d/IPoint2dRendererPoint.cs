using UnityEngine;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush.Brush2d
{
    /// <summary>
    /// A stamp in texture space.
    /// </summary>
    public interface IPoint2dRendererPoint<T> where T : struct
    {
        Vector2 Position { get; }
        float Radius { get; }
        T GetMirrored(BitmapSize bitmapSize);
    }
}
