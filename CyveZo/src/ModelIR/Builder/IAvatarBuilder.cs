using System;
using CyveZo.ModelIR.Context.State;

namespace CyveZo.ModelIR.Builder
{
    /// <summary>
    /// Turns an avatar state into engine objects, reusing what it built before.
    /// </summary>
    public interface IAvatarBuilder : IDisposable
    {
        void Build(AvatarState avatarState, BlendShapeState blendShapeState, bool needsUpdateAvatar);
    }
}
