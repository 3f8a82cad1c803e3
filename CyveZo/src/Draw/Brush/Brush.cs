/*
 * Turns pointer input into stroke points and draws them. AddPointerEvent passes each event to the
 * event converter, and Finish tells the converter that the stroke has ended. Render asks the
 * converter for points, using the StrokeParam taken from the brush parameter, and passes them to
 * the stroke renderer, whose JobHandle it returns. Each public method calls DisposeCheck first. On
 * disposal the stroke renderer is taken out of its holder and disposed through a DisposeData
 * object; the event converter is not disposed here.
 */
using Unity.Jobs;
using CyveZo.Common;
using CyveZo.Common.Revision;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Draw.Brush
{
    public sealed class Brush<ContextType, PixelType, BrushParamType, StrokeParamType, PointType>
        : DisposableBase
        where PixelType : struct
        where BrushParamType : struct, IBrushParam<StrokeParamType>
        where StrokeParamType : struct
        where PointType : struct
    {
        private readonly IEventConverter<ContextType, StrokeParamType, PointType> eventConverter;
        /// <summary>
        /// Wrapped so that MoveToDisposeData can take the renderer out with MoveOut when the brush
        /// is disposed.
        /// </summary>
        private readonly UnmanagedReferenceMember<IStrokeRenderer<ContextType, PixelType, BrushParamType, PointType>>
            strokeRenderer;
        
        public Brush(
            IEventConverter<ContextType, StrokeParamType, PointType> eventConverter,
            IStrokeRenderer<ContextType, PixelType, BrushParamType, PointType> strokeRenderer)
        {
            this.eventConverter = eventConverter;
            this.strokeRenderer = new UnmanagedReferenceMember<
                IStrokeRenderer<ContextType, PixelType, BrushParamType, PointType>>(strokeRenderer);
        }

        public void AddPointerEvent(ContextType context, PointerEvent pointerEvent)
        {
            DisposeCheck();
            eventConverter.AddPointerEvent(context, pointerEvent);
        }

        public void Finish()
        {
            DisposeCheck();
            eventConverter.Finish();
        }

        public JobHandle Render(ContextType context, TiledBitmap<PixelType> tiledBitmap,
            BrushParamType param, Revision revision)
        {
            DisposeCheck();
            // Conversion runs on every Render call and uses whatever events have been added so
            // far.
            var points = eventConverter.Convert(context, param.StrokeParam);
            // The job is only scheduled here; completing or chaining the returned handle is left
            // to the caller.
            return strokeRenderer.Body.Render(context, tiledBitmap, param, revision, points);
        }
        
        protected override IDisposeData MoveToDisposeData()
        {
            return new DisposeData(strokeRenderer.MoveOut());
        }
        
        /// <summary>
        /// Holds only the renderer, so disposing it needs nothing else from the brush.
        /// </summary>
        private sealed class DisposeData : IDisposeData
        {
            private readonly IStrokeRenderer<ContextType, PixelType, BrushParamType, PointType> strokeRenderer;
            
            public DisposeData(IStrokeRenderer<ContextType, PixelType, BrushParamType, PointType> strokeRenderer)
            {
                this.strokeRenderer = strokeRenderer;
            }
            
            public void DoDispose()
            {
                strokeRenderer.Dispose();
            }
        }
    }
}
