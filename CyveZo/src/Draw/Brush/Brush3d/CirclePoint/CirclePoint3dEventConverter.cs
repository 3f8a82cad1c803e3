/*
 * Maps each 3D pointer event to a circle point holding the event's position, its direction and the
 * radius passed in.
 */
using CyveZo.Common;

namespace CyveZo.Draw.Brush.Brush3d.CirclePoint
{
    /// <summary>
    /// Turns 3D pointer events into circle points at the pointer's position and direction.
    /// </summary>
    public sealed class CirclePoint3dEventConverter :
        Point3dEventConverterBase<CirclePoint3dRendererStrokeParam, CirclePoint3dRendererPoint>
    {
        public CirclePoint3dEventConverter(SizeSpace sizeSpace) : base(sizeSpace)
        {
        }

        protected override CirclePoint3dRendererPoint ConvertPoint(
                CirclePoint3dRendererStrokeParam param, PointerEvent3d pointerEvent, float radius)
        {
            // Pressure sets the point's opacity factor only when DynamicOpacity is on; otherwise
            // every point gets a factor of 1.
            return new CirclePoint3dRendererPoint(
                    pointerEvent.position,
                    pointerEvent.direction,
                    radius,
                    param.DynamicOpacity ? pointerEvent.pressure : 1f);
        }
    }
}
