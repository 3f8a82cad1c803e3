/*
 * Copies a texture into a rectangle of a render texture by drawing it with a material. It makes
 * the destination the active render target only for the draw, then restores the previous target
 * and GL matrix.
 */
using System;
using UnityEngine;

namespace CyveZo.Draw.TextureBlitter
{
    public sealed class DrawTextureBlitter : ITextureBlitter
    {
        private readonly Material blitMaterial;
        private bool disposed;

        public DrawTextureBlitter(Material blitMaterial)
        {
            this.blitMaterial = blitMaterial;
            disposed = false;
        }
        
        public void Blit(RenderTexture destination, Texture texture, int x, int y, int width, int height)
        {
            var integerPosition = new Rect(x, y, width, height);
            // A source rectangle starting at v = 1 with height -1 samples the texture upside down,
            // flipping it vertically.
            var normalizedPosition = new Rect(0, 1, 1, -1);
            
            var saveRT = RenderTexture.active;
            GL.PushMatrix();
            try
            {
                // Pixel projection over the destination, so integerPosition is measured in
                // destination pixels.
                GL.LoadPixelMatrix(0f, destination.width, 0f, destination.height);
                RenderTexture.active = destination;
                // The four zero arguments are border sizes, so the texture is drawn with no border
                // insets.
                Graphics.DrawTexture(integerPosition, texture, normalizedPosition, 0, 0, 0, 0, this.blitMaterial);
            }
            finally
            {
                // Runs even if drawing throws, so the caller's render target and matrix are
                // restored.
                GL.PopMatrix();
                RenderTexture.active = saveRT;
            }
        }

        public void Dispose()
        {
            if(disposed) return;
            
            // The blitter destroys the material passed to its constructor.
            UnityEngine.Object.Destroy(blitMaterial);
            disposed = true;
        }
    }
}
