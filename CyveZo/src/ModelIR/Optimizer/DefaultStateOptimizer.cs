/*
 * Returns the given avatar state unchanged, so this optimizer performs no optimization.
 */
using CyveZo.ModelIR.Context.State;

namespace CyveZo.ModelIR.Optimizer
{
    /// <summary>
    ///     デフォルトのオプティマイザ。
    /// </summary>
    public sealed class DefaultStateOptimizer : IStateOptimizer
    {
        public AvatarState Optimize(AvatarState state) => state;
    }
}
