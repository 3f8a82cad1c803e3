/*
 * Creates camera render textures whose pixel count is capped at MaxNumPixels, scaling both sides
 * by one factor so the aspect ratio is kept; sizes that round to zero or less get a 2×2 texture
 * instead.
 */
using System;
using UnityEngine;

namespace MilaBex.UI
{
    public sealed class CameraTargetTextureProvider
    {
        public int MaxNumPixels { get; }

        public CameraTargetTextureProvider(int maxNumPixels)
        {
            MaxNumPixels = maxNumPixels;
        }

        public RenderTexture CreateRenderTexture(Vector2 size)
        {
            Vector2Int renderSize = Vector2Int.RoundToInt(GetRenderSize(size));
            if (renderSize.x <= 0 || renderSize.y <= 0)
            {
                return new RenderTexture(2, 2, 24);
            }
            else
            {
                var texture = new RenderTexture(renderSize.x, renderSize.y, 24);
                texture.Create();
                return texture;
            }
        }

        private Vector2 GetRenderSize(Vector2 size)
        {
            float numPixels = size.x * size.y;
            if (!(numPixels > MaxNumPixels))
            {
                return size;
            }
            else
            {
                // E.g. cap 1,000,000 and 2000×1000: factor √0.5 ≈ 0.707 gives 1414×707 after
                // rounding.
                return size * (float)Math.Sqrt(MaxNumPixels / numPixels);
            }
        }
    }
}
