/*
 * Resizes a row-major pixel array by nearest-neighbour sampling: destination pixel (i, j) reads
 * the source pixel nearest to (i * srcWidth / dstWidth, j * srcHeight / dstHeight).
 */
using UnityEngine;

namespace CyveZo.Common.Algorithm
{
    public static class NearestResizeUtil
    {
        public static Color[] Resize(Color[] pixels, int srcWidth, int srcHeight, int dstWidth, int dstHeight)
        {
            float resizeRatioWidth = (float)dstWidth / srcWidth;
            float resizeRatioHeight = (float)dstHeight / srcHeight;
            float invertedResizeRatioWidth = 1f / resizeRatioWidth;
            float invertedResizeRatioHeight = 1f / resizeRatioHeight;
            Color[] resizedPixels = new Color[dstWidth * dstHeight];

            for (int j = 0; j < dstHeight; j++)
            {
                for (int i = 0; i < dstWidth; i++)
                {
                    float a = invertedResizeRatioWidth * i;
                    float b = invertedResizeRatioHeight * j;
                    resizedPixels[j * dstWidth + i] = Interpolate(pixels, srcWidth, srcHeight, a, b);
                }
            }
            return resizedPixels;
        }

        // 最近傍補間
        private static Color Interpolate(Color[] pixels, int srcWidth, int srcHeight, float srcX, float srcY)
        {
            // Mathf.Round rounds halves to even, and the clamp keeps the last columns in range;
            // resizing 2 to 4 wide samples 0, 0.5, 1 and 1.5, giving columns 0, 0, 1 and 1.
            int x_min = (int)Mathf.Clamp(Mathf.Round(srcX), 0f, srcWidth - 1);
            int y_min = (int)Mathf.Clamp(Mathf.Round(srcY), 0f, srcHeight - 1);
            return pixels[y_min * srcWidth + x_min];
        }
    }

}
