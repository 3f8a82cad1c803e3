/*
 * Builds shape-brush points from interpolated events: position and the given radius pass through,
 * the opacity factor is pressure when DynamicOpacity is set and otherwise 1, and points start
 * unmirrored.
 */
using CyveZo.Common;

namespace CyveZo.Draw.Brush.Brush2d.ShapePoint
{
    public sealed class ShapePoint2dEventConverter : Point2dEventConverterBase<ShapePoint2dRendererStrokeParam, ShapePoint2dRendererPoint>
    {
        public ShapePoint2dEventConverter(SizeSpace sizeSpace) : base(sizeSpace)
        {
        }

        protected override ShapePoint2dRendererPoint ConvertPoint(ShapePoint2dRendererStrokeParam param, PointerEvent pointerEvent, float radius)
        {
            return new ShapePoint2dRendererPoint(pointerEvent.position, radius, param.DynamicOpacity ? pointerEvent.pressure : 1f, false);
        }
    }
}
