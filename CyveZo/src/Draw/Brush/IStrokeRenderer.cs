using System;
using System.Collections.Generic;
using Unity.Jobs;
using CyveZo.Common.Revision;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush
{
    /// <summary>
    /// Draws a list of points into a tiled bitmap; the returned job writes the tiles.
    /// </summary>
    public interface IStrokeRenderer<ContextType, PixelType, BrushParamType, PointType> : IDisposable
        where PixelType : struct
    {
        JobHandle Render(ContextType context, TiledBitmap<PixelType> tiledBitmap, BrushParamType param, Revision revision, List<PointType> points);
    }
}
