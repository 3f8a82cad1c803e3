/*
 * Turns each pointer event into a circle dab at the event position, using the radius supplied by
 * the base class. Pressure becomes the dab's opacity factor only when DynamicOpacity is on;
 * otherwise the factor is 1.
 */
using CyveZo.Common;

namespace CyveZo.Draw.Brush.Brush2d.CirclePoint
{
    public sealed class CirclePoint2dEventConverter : Point2dEventConverterBase<CirclePoint2dRendererStrokeParam,
        CirclePoint2dRendererPoint>
    {
        public CirclePoint2dEventConverter(SizeSpace sizeSpace) : base(sizeSpace)
        {
        }

        protected override CirclePoint2dRendererPoint ConvertPoint(
            CirclePoint2dRendererStrokeParam param, PointerEvent pointerEvent, float radius)
            => new(pointerEvent.position, radius, param.DynamicOpacity ? pointerEvent.pressure : 1f);
    }
}
