using CyveZo.Common.Types;

namespace CyveZo.ModelIR.Context.State
{
    /// <summary>
    /// The resolved mesh of a part, with what the build cache compares to reuse it.
    /// </summary>
    public interface IMeshState
    {
        string CacheId { get; }
        long Revision { get; }
        ResolvedMesh GetMesh();
    }
}
