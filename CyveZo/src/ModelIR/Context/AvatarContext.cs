/*
 * Ties an avatar builder to the avatar state and blend shape state it builds from. Build passes
 * the current states to the builder, and Dispose releases the state, if any, and then the builder.
 */
using System;
using CyveZo.ModelIR.Builder;
using CyveZo.ModelIR.Context.State;

namespace CyveZo.ModelIR.Context
{
    public sealed class AvatarContext : IDisposable
    {
        public AvatarState State { get; set; }

        public BlendShapeState BlendShapeState { get; set; }

        private readonly IAvatarBuilder builder;

        public AvatarContext(IAvatarBuilder builder)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            this.builder = builder;
        }

        public void Dispose()
        {
            State?.Dispose();
            builder.Dispose();
        }

        public void Build(bool needsUpdateAvatar)
        {
            builder.Build(State, this.BlendShapeState, needsUpdateAvatar);
        }
    }
}
