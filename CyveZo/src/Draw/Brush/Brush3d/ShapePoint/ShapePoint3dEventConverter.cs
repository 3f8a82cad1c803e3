/*
 * Turns each 3D pointer event into a brush point at the event's position and direction with the
 * given radius. Pressure becomes the opacity factor only when DynamicOpacity is set, otherwise the
 * factor is 1, and the point is never marked mirrored.
 */
using CyveZo.Common;

namespace CyveZo.Draw.Brush.Brush3d.ShapePoint
{
    public sealed class ShapePoint3dEventConverter : Point3dEventConverterBase<ShapePoint3dRendererStrokeParam, ShapePoint3dRendererPoint>
    {
        public ShapePoint3dEventConverter(SizeSpace sizeSpace) : base(sizeSpace) { }

        protected override ShapePoint3dRendererPoint ConvertPoint(
            ShapePoint3dRendererStrokeParam param, PointerEvent3d pointerEvent, float radius)
            => new ShapePoint3dRendererPoint(
                pointerEvent.position, pointerEvent.direction, radius, param.DynamicOpacity ? pointerEvent.pressure : 1f, false);
    }   
}
