using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
    /// <summary>
    /// A mesh node of the graph, concrete or produced by a plugin.
    /// </summary>
    public interface IMesh<MeshType> : IRestorable
    {
        MeshId MeshId { get; }
        MeshType MeshBody { get; }
        string CacheId { get; }
        long Revision { get; }
        bool NeedsUpdateDependents { get; }
    }
}
