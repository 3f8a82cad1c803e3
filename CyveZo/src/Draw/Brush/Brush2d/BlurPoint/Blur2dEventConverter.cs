/*
 * Turns each pointer event into a blur point at the event position, using the radius supplied by
 * the base class; pressure is not passed into the point here.
 */
using CyveZo.Common;

namespace CyveZo.Draw.Brush.Brush2d.BlurPoint
{
    public sealed class Blur2dEventConverter : Point2dEventConverterBase<Blur2dRendererStrokeParam, Blur2dRendererPoint>
    {
        public Blur2dEventConverter(SizeSpace sizeSpace) : base(sizeSpace)
        {
        }

        protected override Blur2dRendererPoint ConvertPoint(
            Blur2dRendererStrokeParam param, PointerEvent pointerEvent, float radius)
            => new(pointerEvent.position, radius);
    }
}
