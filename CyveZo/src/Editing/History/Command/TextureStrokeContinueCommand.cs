/*
 * Carries one pointer event of a texture stroke in progress. TextureStrokeCommand merges it, adds
 * the event to its brush and renders again. It holds nothing to release, so Dispose is empty.
 */
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.Brush;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.History.Command
{
    // with TiledBitmap

    public sealed class TextureStrokeContinueCommand : IDependentSyncCommand
    {
        public TextureStrokeContinueCommand(PointerEvent pointerEvent)
        {
            this.pointerEvent = pointerEvent;
        }

        public readonly PointerEvent pointerEvent;

        public void Dispose()
        {
        }
    }
}
