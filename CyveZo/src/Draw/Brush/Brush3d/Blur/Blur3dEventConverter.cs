/*
 * Converts each pointer event of a 3d blur stroke into a blur renderer point that holds only the
 * event's position and the radius passed to ConvertPoint.
 */
using CyveZo.Common;
using CyveZo.Draw.Brush.Brush2d.BlurPoint;

namespace CyveZo.Draw.Brush.Brush3d.Blur
{
    public sealed class Blur3dEventConverter :
        ImageSpace3dEventConverterBase<Blur2dRendererStrokeParam, Blur2dRendererPoint>
    {
        public Blur3dEventConverter(SizeSpace sizeSpace) : base(sizeSpace)
        {
        }

        protected override Blur2dRendererPoint ConvertPoint(
                Blur2dRendererStrokeParam param, PointerEvent pointerEvent, float radius)
        {
            return new Blur2dRendererPoint(pointerEvent.position, radius);
        }
    }
}
