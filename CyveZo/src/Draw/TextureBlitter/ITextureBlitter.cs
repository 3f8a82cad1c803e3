using System;
using UnityEngine;

namespace CyveZo.Draw.TextureBlitter
{
    /// <summary>
    /// Draws a texture into a pixel rect of a render texture.
    /// </summary>
    public interface ITextureBlitter : IDisposable
    {
        void Blit(RenderTexture destination, Texture texture, int x, int y, int width, int height);
    }
}
