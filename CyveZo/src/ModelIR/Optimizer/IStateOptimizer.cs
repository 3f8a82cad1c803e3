using CyveZo.ModelIR.Context.State;

namespace CyveZo.ModelIR.Optimizer
{
    /// <summary>
    /// Rewrites an avatar state before it is built, for example merging parts for export.
    /// </summary>
    public interface IStateOptimizer
    {
        AvatarState Optimize(AvatarState state);
    }
}
