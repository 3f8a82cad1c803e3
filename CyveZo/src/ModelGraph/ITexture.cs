using CyveZo.Common;
using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
    /// <summary>
    /// A texture node of the graph, concrete or produced by a plugin.
    /// </summary>
    public interface ITexture : IRestorable
    {
        TextureId TextureId { get; }
        ReferenceCounted<UnityEngine.Texture> TextureBody { get; }
        bool NeedsUpdateDependents { get; }
    }
}
