using System;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Draw.BitmapFormat;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.GPUBitmap
{
    /// <summary>
    /// A texture kept in step with a tiled bitmap of pixels T, stored as pixels S.
    /// </summary>
    public interface IGPUBitmap<T, S> : IDisposable where T : struct, IPixelType where S : struct, IPixelType
    {
        Texture Texture { get; }
        bool Update(TiledBitmap<T> tiledBitmap, JobHandle dependency);
    }
}
