using System;
using UnityEngine;

namespace CyveZo.ModelIR.Context.State
{
    /// <summary>
    /// A texture parameter of a material, with its offset and scale.
    /// </summary>
    public interface ITextureState : IDisposable
    {
        Texture GetTexture();
        Vector2 GetTextureOffset();
        Vector2 GetTextureScale();
        ITextureState CloneDeep();
    }
}
