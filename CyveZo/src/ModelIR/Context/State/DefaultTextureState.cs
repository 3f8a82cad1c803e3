/*
 * Wraps a reference-counted texture together with an offset and a scale; CloneDeep takes one more
 * reference for the clone, and Dispose gives one back.
 */
using System;
using UnityEngine;
using CyveZo.Common;

namespace CyveZo.ModelIR.Context.State
{
    public sealed class DefaultTextureState : ITextureState, IDisposable
    {
        public ReferenceCounted<Texture> Texture { get; set; }

        public Vector2 TextureOffset { get; set; }

        public Vector2 TextureScale { get; set; }

        public Texture GetTexture()
        {
            return Texture?.Body;
        }

        public Vector2 GetTextureOffset()
        {
            return TextureOffset;
        }
        
        public Vector2 GetTextureScale()
        {
            return TextureScale;
        }

        public void Dispose()
        {
            Texture?.DecrementReferenceCount();
        }

        public ITextureState CloneDeep()
        {
            var cloned = new DefaultTextureState();
            // The count is raised before the clone shares the wrapper, so disposing either copy
            // leaves the texture held by the other; a null texture skips counting.
            Texture?.IncrementReferenceCount();
            cloned.Texture = Texture;
            cloned.TextureOffset = TextureOffset;
            cloned.TextureScale = TextureScale;
            return cloned;
        }
    }
}
