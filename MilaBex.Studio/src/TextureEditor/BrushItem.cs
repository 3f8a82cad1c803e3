/*
 * Holds one brush. Its drawing mask is a float array built once from a texture, and alongside it
 * sit spacing and pen-pressure options. A light and a dark preview texture are kept, and one is
 * chosen by the current colour scheme each time it is asked for.
 */
using MilaBex.UI;
using CyveZo.Draw.TiledBitmap;
using UnityEngine;

namespace MilaBex.Studio.TextureEditor
{
    /// <summary>
    /// ブラシのデータ
    /// </summary>
    public sealed class BrushItem
    {
        private readonly ColorSet _colorSet;

        private readonly Texture2D _brushlightTexture;

        private readonly Texture2D _brushDarkTexture;

        /// <summary>
        /// 面積比でみたブラシの隙間
        /// </summary>
        public float IntervalRatio { get; }

        /// <summary>
        /// ペン入力の圧力を半径に反映するかどうか
        /// </summary>
        public bool DynamicRadius { get; }

        /// <summary>
        /// ペン入力の圧力をブラシの強さに反映するかどうか
        /// </summary>
        public bool DynamicOpacity { get; }

        /// <summary>
        /// ブラシのプレビューを表示する<see cref="UITexture"/>の入力に使うブラシのテクスチャー
        /// </summary>
        public Texture2D BrushPreviewTexture
        {
            get
            {
                // The scheme is read on every get, so the preview follows a scheme change without
                // rebuilding the item; an unknown scheme logs a warning and falls back to the
                // light texture.
                switch (_colorSet.Scheme)
                {
                    case ColorScheme.Light:
                        return _brushlightTexture;
                    case ColorScheme.Dark:
                        return _brushDarkTexture;
                    default:
                        Debug.LogWarning($"Unknown ColorScheme: {_colorSet.Scheme}");
                        return _brushlightTexture;
                }
            }
        }

        /// <summary>
        /// 描き込みに使うブラシのサイズ
        /// </summary>
        public BitmapSize BitmapSize { get; }

        /// <summary>
        /// 描き込みに使うブラシ
        /// </summary>
        public float[] BitmapData { get; }

        /// <summary>
        /// brushTexture only feeds the mask and is not kept, while lightTexture and darkTexture are
        /// stored for the preview.
        /// </summary>
        public BrushItem(ColorSet colorSet, Texture2D brushTexture, Texture2D lightTexture, Texture2D darkTexture,
            float intervalRatio, bool dynamicRadius, bool dynamicOpacity)
        {
            _colorSet = colorSet;
            _brushlightTexture = lightTexture;
            _brushDarkTexture = darkTexture;
            // Treats the raw data as four bytes per pixel and takes the fourth byte of each as
            // coverage.
            var data = brushTexture.GetRawTextureData();
            BitmapSize = new BitmapSize(brushTexture.width, brushTexture.height);
            BitmapData = new float[BitmapSize.NumPixels];
            for (int y = 0; y < brushTexture.height; ++y)
            {
                for (int x = 0; x < brushTexture.width; ++x)
                {
                    // Row-major index y * width + x; a byte of 255 gives 1.0, 128 gives about
                    // 0.502 and 0 gives 0.
                    BitmapData[y * brushTexture.width + x] =
                        data[(y * brushTexture.width + x) * 4 + 3] / 255.0f;
                }
            }

            IntervalRatio = intervalRatio;
            DynamicRadius = dynamicRadius;
            DynamicOpacity = dynamicOpacity;
        }
    }
}
