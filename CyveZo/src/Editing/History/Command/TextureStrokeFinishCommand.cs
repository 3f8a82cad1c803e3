/*
 * Marks the end of a texture stroke. When TextureStrokeCommand merges it, the brush is finished
 * and renders one last time. It owns nothing, so Dispose is empty.
 */
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.Brush;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.History.Command
{
    // with TiledBitmap

    public sealed class TextureStrokeFinishCommand : IDependentSyncCommand
    {
        public TextureStrokeFinishCommand(PointerEvent pointerEvent)
        {
            this.pointerEvent = pointerEvent;
        }

        public readonly PointerEvent pointerEvent;

        public void Dispose()
        {
        }
    }
}
