/*
 * Event arguments that carry the path of the blend shape whose transferable content changed.
 */
using CyveZo.Common.TransferableTypes.Path;
namespace CyveZo.Editing {
    public sealed class BlendShapeUpdatedEventArgs : ITransferableContentUpdatedEventArgs {
        public readonly IBlendShapeTransformPath blendShapePath;
        
        public BlendShapeUpdatedEventArgs(IBlendShapeTransformPath blendShapePath) {
            this.blendShapePath = blendShapePath;
        }
    }
}
