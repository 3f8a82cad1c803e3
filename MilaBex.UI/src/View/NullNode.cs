using Mux.Markup;
using UnityEngine;

namespace MilaBex.UI.View
{
    /// <summary>
    /// 何もしない Node です。
    /// Node that does nothing.
    /// </summary>
    public sealed class NullNode : Node
    {
        /// <summary>
        /// Left empty on purpose, so this node never adds anything to the GameObject.
        /// </summary>
        protected override void AddToInMainThread(GameObject gameObject)
        {
        }

        protected override void AwakeInMainThread()
        {
        }
    }
}
