using System.Collections.Generic;
using CyveZo.Common;

namespace CyveZo.Draw.Brush
{
    /// <summary>
    /// Gathers the pointer events of one stroke and turns them into the points to render.
    /// </summary>
    public interface IEventConverter<ContextType, StrokeParamType, PointType>
    {
        void AddPointerEvent(ContextType context, PointerEvent pointerEvent);
        void Finish();
        List<PointType> Convert(ContextType context, StrokeParamType param);
    }
}
