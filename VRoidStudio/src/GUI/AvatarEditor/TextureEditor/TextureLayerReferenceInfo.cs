/*
 * Pairs a canvas id with a layer id. Both are set only by the constructor.
 */
namespace VRoidStudio.GUI.AvatarEditor.TextureEditor
{
    internal class TextureLayerReferenceInfo
    {
        public string CanvasId { get; private set; }
        public string LayerId { get; private set; }

        public TextureLayerReferenceInfo(string canvasId, string layerId)
        {
            CanvasId = canvasId;
            LayerId = layerId;
        }
    }
}
