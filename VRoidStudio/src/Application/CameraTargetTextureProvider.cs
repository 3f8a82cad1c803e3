/*
 * Creates camera render textures at a size whose pixel count stays within a budget set by the
 * preview-quality preference, and keeps the requested aspect ratio.
 */
using UnityEngine;
using MilaBex.UI.EditorOption;

namespace VRoidStudio.Application
{
    static class CameraTargetTextureProvider
    {
        public static RenderTexture CreateRenderTexture(Vector2 size)
        {
            var renderTextureSize = Vector2Int.RoundToInt(GetRenderSize(size));
            // Rounding a tiny or empty view can give a zero side, and the caller then gets null
            // instead of a texture.
            if (renderTextureSize.x <= 0 || renderTextureSize.y <= 0)
            {
                return null;
            }

            var renderTexture = new RenderTexture(renderTextureSize.x, renderTextureSize.y, 24);
            renderTexture.Create();
            return renderTexture;
        }

        static Vector2 GetRenderSize(Vector2 size)
        {
            var quality = EditorOptionManager.Instance.EditorOption.Preference.previewQuality;
            var desiredPixelCount = quality == PreviewQuality.High ? 2048 * 2048 : 1024*1024;
            var currentPixelCount = size.x * size.y;
            if (currentPixelCount <= desiredPixelCount)
            {
                return size;
            }

            // Scaling both sides by sqrt(budget/current) scales the area by budget/current. At
            // normal quality, 4096x2048 (8388608 px) gives a factor of about 0.354, which yields
            // about 1448x724.
            var factor = System.Math.Sqrt(desiredPixelCount / currentPixelCount);
            return size * (float)factor;
        }
    }
}
