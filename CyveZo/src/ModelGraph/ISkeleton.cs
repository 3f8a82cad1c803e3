using CyveZo.Restorable;

namespace CyveZo.ModelGraph
{
    /// <summary>
    /// A skeleton node of the graph, concrete or produced by a plugin.
    /// </summary>
    public interface ISkeleton<SkeletonType, BoneType, BoneIdType> : IRestorable
    {
        SkeletonId SkeletonId { get; }
        SkeletonType SkeletonBody { get; }
        bool NeedsUpdateDependents { get; }
    }
}
