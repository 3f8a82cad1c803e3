/*
 * Resamples a base texture through a per-texel UV mapping texture into a new RGBA32 texture the
 * size of the base texture. Convert checks the inputs, copies both textures into TempJob
 * NativeArrays and converts the base colors to linear premultiplied alpha. It then chains three
 * kinds of parallel jobs: GenerateIsMappedMaskJob flags output pixels that have any mapped mapping
 * texel, BakeJob filters the base texture at the mapped UVs and averages them under a window
 * kernel, and repeated DilateJob passes spread color into unmapped neighbors by swapping two
 * buffer pairs. Each job waits on the previous handle, and all of them complete before the main
 * thread converts the result back to straight-alpha sRGB bytes.
 */
using System;
using Unity.Burst;
using Unity.Collections;
using Unity.Jobs;
using UnityEngine;

namespace CyveZo.UVConversion
{
    public static class UVConversionUtil
    {
        /// <summary>
        /// Selects a one-dimensional kernel that is applied separably in x and y, both for the
        /// remapping window and for reading the base texture; a value outside these five leaves the
        /// weight or color at zero in BakeJob's switches.
        /// </summary>
        public enum FilterMethod
        {
            /// <summary>
            /// Radius 0.5 pixel: weight 1 on [-0.5, 0.5), otherwise 0.
            /// </summary>
            Box,
            /// <summary>
            /// Tent of radius 1 pixel.
            /// </summary>
            Bilinear,
            /// <summary>
            /// Cubic of radius 2 pixels with small negative lobes.
            /// </summary>
            Mitchell,
            /// <summary>
            /// Windowed sinc of radius 2 pixels.
            /// </summary>
            Lanczos2,
            /// <summary>
            /// Windowed sinc of radius 3 pixels.
            /// </summary>
            Lanczos3
        }

        /// <summary>
        /// Immutable set of the four options read by Convert and BakeJob; it is copied by value
        /// into BakeJob.
        /// </summary>
        public readonly struct Settings
        {
            /// <summary>
            /// Half-width of the remapping window in base pixels on each side of the output pixel;
            /// with 1 and a mapping scale of 4, RemapBitmap scans 9 mapping texels per axis (from
            /// (b - 1) * 4 up to (b + 1) * 4 inclusive).
            /// </summary>
            public readonly int RemappingWindowSize;
            /// <summary>
            /// Kernel that weights each mapped texel by its distance, in output pixels, from the
            /// output pixel center.
            /// </summary>
            public readonly FilterMethod RemappingFilterMethod;
            /// <summary>
            /// Kernel that reconstructs the base texture at each mapped UV.
            /// </summary>
            public readonly FilterMethod BaseTextureFilterMethod;
            /// <summary>
            /// Number of DilateJob passes; each pass extends colored pixels by at most one ring of
            /// 8-neighbors, so 8 fills unmapped pixels up to 8 steps from any mapped one.
            /// </summary>
            public readonly int DilationSize;

            public static Settings Default => new Settings(
                remappingWindowSize: 1, remappingFilterMethod: FilterMethod.Lanczos2,
                baseTextureFilterMethod: FilterMethod.Lanczos2, dilationSize: 8
            );

            public Settings(
                int remappingWindowSize,
                FilterMethod remappingFilterMethod,
                FilterMethod baseTextureFilterMethod,
                int dilationSize
            )
            {
                RemappingWindowSize = remappingWindowSize;
                RemappingFilterMethod = remappingFilterMethod;
                BaseTextureFilterMethod = baseTextureFilterMethod;
                DilationSize = dilationSize;
            }
        }

        /// <summary>
        /// Returns a new texture with the size of baseTexture. It throws for null, unreadable,
        /// non-divisible or unsupported-format inputs before any NativeArray is allocated.
        /// </summary>
        public static Texture2D Convert(Settings settings, Texture2D baseTexture, Texture2D mappingTexture)
        {
            if (baseTexture == null) throw new ArgumentNullException(nameof(baseTexture));
            if (mappingTexture == null) throw new ArgumentNullException(nameof(mappingTexture));

            if (!baseTexture.isReadable) throw new ArgumentException("baseTexture must be readable");
            if (!mappingTexture.isReadable) throw new ArgumentException("mappingTexture must be readable");

            // The modulo keeps the per-axis scale an exact integer, which the jobs compute with
            // integer division; a mapping smaller than the base also fails, e.g. 128 % 256 = 128.
            if (mappingTexture.width % baseTexture.width != 0 || mappingTexture.height % baseTexture.height != 0)
                throw new ArgumentException(
                    $"Size of {nameof(mappingTexture)} ({mappingTexture.width}x{mappingTexture.height})" +
                    $"must be divisible with size of {nameof(baseTexture)} ({baseTexture.width}x{baseTexture.height})"
                );

            // Texture2D.GetPixels32 only guaranteed to work for TextureFormat.ARGB32, so check for all other formats
            if (baseTexture.format != TextureFormat.ARGB32 && baseTexture.format != TextureFormat.BGRA32 &&
                baseTexture.format != TextureFormat.RGB24 && baseTexture.format != TextureFormat.RGBA32)
                throw new ArgumentException(
                    $"The format {baseTexture.format} is not supported for {nameof(baseTexture)}");

            // Every accepted format has at least red and green channels, which
            // GetMappingFromTexture reads as U and V.
            if (mappingTexture.format != TextureFormat.RGHalf && mappingTexture.format != TextureFormat.RGBAHalf &&
                mappingTexture.format != TextureFormat.RGFloat && mappingTexture.format != TextureFormat.RGBAFloat &&
                mappingTexture.format != TextureFormat.RG32 && mappingTexture.format != TextureFormat.RGB48 &&
                mappingTexture.format != TextureFormat.RGBA64)
                throw new ArgumentException(
                    $"The format {mappingTexture.format} is not supported for {nameof(mappingTexture)}");

            // The using declarations dispose each array when Convert returns, which is after
            // jobHandle.Complete(), so no scheduled job still holds one.
            using var mapping = GetMappingFromTexture(mappingTexture);
            using var baseBitmapStraight = GetBitmapFromTexture(baseTexture);
            // Linear premultiplied copy of the base, read by BakeJob's samplers.
            using var baseBitmapPremultiplied =
                new NativeArray<Color>(baseBitmapStraight.Length, Allocator.TempJob);
            // Remapped and transient form the ping-pong pair of color buffers; remapped also
            // receives BakeJob's output.
            using var remappedBitmapPremultiplied =
                new NativeArray<Color>(baseBitmapStraight.Length, Allocator.TempJob);
            using var transientBitmapPremultiplied =
                new NativeArray<Color>(baseBitmapStraight.Length, Allocator.TempJob);
            // Handed to SetPixelData; Color32 is four bytes in RGBA order, matching the RGBA32
            // result format.
            using var outputBitmapStraight =
                new NativeArray<Color32>(baseBitmapStraight.Length, Allocator.TempJob);
            // mask and transientMask are the ping-pong pair of mapped flags, one per output pixel.
            using var mask = new NativeArray<bool>(baseBitmapStraight.Length, Allocator.TempJob);
            using var transientMask = new NativeArray<bool>(baseBitmapStraight.Length, Allocator.TempJob);

            // Runs on the main thread before any job is scheduled, so BakeJob reads a fully filled
            // buffer.
            ConvertToPremultiplied(baseBitmapPremultiplied, baseBitmapStraight);

            // One execution per output pixel; a batch count of one row width hands whole rows to
            // worker threads.
            var isMappedMaskJobHandle = new GenerateIsMappedMaskJob(
                mapping,
                new Vector2Int(mappingTexture.width, mappingTexture.height),
                mask,
                new Vector2Int(baseTexture.width, baseTexture.height)
            ).Schedule(
                mask.Length, baseTexture.width
            );

            // Depends on the mask job because RemapBitmap culls pixels by the mask that job
            // writes.
            var jobHandle = new BakeJob(
                settings,
                remappedBitmapPremultiplied,
                mapping,
                new Vector2Int(mappingTexture.width, mappingTexture.height),
                baseBitmapPremultiplied,
                mask,
                new Vector2Int(baseTexture.width, baseTexture.height)
            ).Schedule(
                remappedBitmapPremultiplied.Length, baseTexture.width, isMappedMaskJobHandle
            );

            // Pass i reads (remapped, mask) when i is even and (transient, transientMask) when i
            // is odd, and writes the other pair; for 3 passes the chain is remapped → transient →
            // remapped → transient. Each pass depends on the previous handle because it reads what
            // that pass wrote.
            for (var i = 0; i < settings.DilationSize; i++)
            {
                jobHandle = new DilateJob(
                    i % 2 == 0 ? remappedBitmapPremultiplied : transientBitmapPremultiplied,
                    i % 2 == 0 ? transientBitmapPremultiplied : remappedBitmapPremultiplied,
                    i % 2 == 0 ? mask : transientMask,
                    i % 2 == 0 ? transientMask : mask,
                    new Vector2Int(baseTexture.width, baseTexture.height)
                ).Schedule(remappedBitmapPremultiplied.Length, baseTexture.width, jobHandle);
            }

            // Blocks until the mask, bake and every dilation pass finish; the main-thread reads
            // below need the final buffer.
            jobHandle.Complete();

            // After an even number of passes, including zero, the last write landed in remapped;
            // after an odd number it landed in transient.
            ConvertToStraight(
                outputBitmapStraight,
                settings.DilationSize % 2 == 0 ? remappedBitmapPremultiplied : transientBitmapPremultiplied
            );
            // The arguments are mipChain false and linear false, giving an sRGB texture without
            // mipmaps that matches the gamma-encoded bytes from ConvertToStraight.
            var resultTexture =
                new Texture2D(baseTexture.width, baseTexture.height, TextureFormat.RGBA32, false, false);

            resultTexture.SetPixelData(outputBitmapStraight, 0);
            // Uploads the pixels to the GPU and keeps the CPU copy, so the result stays readable.
            resultTexture.Apply(updateMipmaps: false, makeNoLongerReadable: false);

            return resultTexture;
        }

        /// <summary>
        /// Copies the pixels into a TempJob array that Convert disposes; the layout is row-major,
        /// index = y * width + x, which every job assumes.
        /// </summary>
        private static NativeArray<Color32> GetBitmapFromTexture(Texture2D baseTexture)
        {
            // GetPixels32 is slow because it copies array even with Allocator.Temp
            return new NativeArray<Color32>(baseTexture.GetPixels32(), Allocator.TempJob);
        }

        /// <summary>
        /// One mapping texel: UV is the base-texture coordinate taken from red and green, and
        /// IsMapped false means the texel adds neither color nor weight.
        /// </summary>
        private readonly struct PixelMapping
        {
            public readonly bool IsMapped;
            public readonly Vector2 UV;

            public PixelMapping(bool isMapped, Vector2 uv)
            {
                IsMapped = isMapped;
                UV = uv;
            }
        }

        /// <summary>
        /// Builds one PixelMapping per mapping texel, in the same row-major order as the texture's
        /// pixels.
        /// </summary>
        private static NativeArray<PixelMapping> GetMappingFromTexture(Texture2D mappingTexture)
        {
            // GetPixels is slow because it copies array
            var rawMap = mappingTexture.GetPixels();
            var result = new NativeArray<PixelMapping>(rawMap.Length, Allocator.TempJob);
            for (var i = 0; i < rawMap.Length; i++)
            {
                var color = rawMap[i];
                // Alpha exactly 0.9 still counts as mapped. For example, (0.25, 0.75, 0, 1) maps
                // to UV (0.25, 0.75), while the same color with alpha 0.5 becomes unmapped with a
                // zero UV.
                if (color.a < 0.9f)
                {
                    result[i] = new PixelMapping(false, Vector2.zero);
                }
                else
                {
                    result[i] = new PixelMapping(true, new Vector2(color.r, color.g));
                }
            }

            return result;
        }

        /// <summary>
        /// Premultiply alpha onto RGB of the bitmap.
        /// In order for blurring process to work properly, we use premultiplied alpha and have to it back into straight
        /// alpha in the end.
        ///
        /// Note that Color from C# indexer is always linear color space, even if the color space of the texture is
        /// sRGB.
        /// </summary>
        /// <param name="premultiplied">Output in premultiplied alpha model</param>
        /// <param name="straight">Input in straight alpha model</param>
        private static void ConvertToPremultiplied(NativeArray<Color> premultiplied, NativeArray<Color32> straight)
        {
            // Example: Color32 (255, 128, 0, 128) becomes about (1.0, 0.216, 0, 0.502) in linear
            // space, then (0.502, 0.108, 0, 0.502) once premultiplied.
            for (var i = 0; i < straight.Length; i++)
            {
                // Converting Color32 to Color divides each channel by 255; .linear converts RGB
                // from sRGB to linear and leaves alpha unchanged.
                var linear = ((Color) straight[i]).linear;

                var a = linear.a;
                // A fully transparent pixel becomes (0, 0, 0, 0) whatever its stored RGB, so
                // filtering next to it does not pull in its hidden color.
                var r = linear.r * a;
                var g = linear.g * a;
                var b = linear.b * a;

                premultiplied[i] = new Color(r, g, b, a);
            }
        }

        /// <summary>
        /// Premultiply alpha out of the RGB into straight alpha model.
        ///
        /// Note that color given by C# indexer is always in linear color space even if the actual texture is in sRGB
        /// space.
        ///
        /// Warning: NEVER use this function on a bitmap acquired by texture.GetPixels(), as there is a bug in Unity
        /// that even though texture is in sRGB space with RGB32 format, the returned color is in linear space with
        /// straight alpha format. This bug results in 64bit floating point precision becoming 32bit floating point
        /// precision when calling texture.SetPixels().
        /// </summary>
        /// <param name="straight">Output in straight alpha model (RGBA order)</param>
        /// <param name="premultiplied">Input in premultiplied alpha model</param>
        private static void ConvertToStraight(NativeArray<Color32> straight, NativeArray<Color> premultiplied)
        {
            for (var i = 0; i < premultiplied.Length; i++)
            {
                var color = premultiplied[i];
                Color32 converted;
                // Alpha is truncated, not rounded, so 0.5 gives 127. Any alpha below 1/255,
                // including negative values from filter lobes, gives 0 and takes the transparent
                // branch, which also avoids dividing by a tiny alpha.
                var alpha = (byte) (Mathf.Clamp01(color.a) * 255);
                if (alpha == 0)
                {
                    converted = new Color32(0, 0, 0, 0);
                }
                else
                {
                    // Dividing by alpha undoes premultiplication, and the clamps catch values
                    // pushed outside 0..1 by negative filter weights. Example: premultiplied r
                    // 0.25 with alpha 0.5 gives 0.5 linear, about 0.735 after .gamma, stored as
                    // byte 187.
                    var oneOverAlpha = 1.0f / color.a;
                    var r = Mathf.Clamp01(color.r * oneOverAlpha);
                    var g = Mathf.Clamp01(color.g * oneOverAlpha);
                    var b = Mathf.Clamp01(color.b * oneOverAlpha);
                    // .gamma re-encodes RGB to sRGB for the sRGB result texture and passes alpha
                    // through.
                    var straightColor = new Color(r, g, b, color.a).gamma;
                    var convertedR = (byte) (Mathf.Clamp01(straightColor.r) * 255);
                    var convertedG = (byte) (Mathf.Clamp01(straightColor.g) * 255);
                    var convertedB = (byte) (Mathf.Clamp01(straightColor.b) * 255);

                    converted = new Color32(convertedR, convertedG, convertedB, alpha);
                }

                straight[i] = converted;
            }
        }

        #region Samplers

        /// <summary>
        /// Half-open interval: at x = 2.0, pixel 1 (center 1.5, offset -0.5) gets weight 1 and
        /// pixel 2 (center 2.5, offset 0.5) gets 0.
        /// </summary>
        private static float BoxFilter(float x)
        {
            if (-0.5f <= x && x < 0.5f) return 1.0f;
            else return 0.0f;
        }

        /// <summary>
        /// Tent kernel, e.g. offset 0.25 gives 0.75 and any offset of 1 or more gives 0.
        /// </summary>
        private static float BilinearFilter(float x)
        {
            var absX = Mathf.Abs(x);
            if (absX >= 1.0f) return 0.0f;
            return 1.0f - absX;
        }

        private static float Lanczos2Filter(float x)
        {
            return LanczosFilter(x, 2.0f);
        }

        private static float Lanczos3Filter(float x)
        {
            return LanczosFilter(x, 3.0f);
        }

        /// <summary>
        /// Zero at |x| &gt;= n. Lanczos2(0.5) = sinc(0.5) * sinc(0.25) ≈ 0.637 * 0.900 ≈ 0.573, and
        /// Lanczos2(1.5) ≈ -0.212 * 0.300 ≈ -0.064, so weight sums can include negative terms.
        /// </summary>
        private static float LanczosFilter(float x, float n)
        {
            if (Mathf.Abs(x) >= n) return 0.0f;
            return Sinc(x) * Sinc(x / n);
        }

        /// <summary>
        /// Normalized sinc, sin(πx) / (πx); the guard returns the limit 1 near zero instead of
        /// dividing 0 by 0.
        /// </summary>
        private static float Sinc(float x)
        {
            if (Mathf.Abs(x) < float.Epsilon) return 1.0f;
            return Mathf.Sin(Mathf.PI * x) / (Mathf.PI * x);
        }

        /// <summary>
        /// Coefficients match the Mitchell–Netravali cubic with B = C = 1/3: the value is 16/18 ≈
        /// 0.889 at 0, 1/18 ≈ 0.056 at 1, about -0.035 at 1.5 and 0 from 2 on, so the taps at 0 and
        /// ±1 sum to 1.
        /// </summary>
        private static float MitchellFilter(float x)
        {
            var absX = Mathf.Abs(x);
            var xSq = absX * absX;
            var xCube = xSq * absX;
            if (absX < 1.0f)
            {
                return 1.0f / 6.0f * (7f * xCube - 12f * xSq + 16.0f / 3.0f);
            }

            if (absX < 2.0f)
            {
                return 1.0f / 6.0f * (-7.0f / 3.0f * xCube + 12f * xSq - 20f * absX + 32.0f / 3.0f);
            }

            return 0.0f;
        }
        #endregion

        /// <summary>
        /// Writes one flag per output pixel, true when any mapping texel in the block that covers
        /// that pixel is mapped; BakeJob uses it to skip pixels.
        /// </summary>
        [BurstCompile]
        private struct GenerateIsMappedMaskJob : IJobParallelFor
        {
            #region Input
            
            [ReadOnly] private readonly NativeArray<PixelMapping> _mapping;
            private readonly Vector2Int _mappingSize;
            /// <summary>
            /// Each execution writes only its own index, so parallel executions never touch the
            /// same element.
            /// </summary>
            [WriteOnly] private NativeArray<bool> _isMappedMask;
            private readonly Vector2Int _isMappedMaskSize;
            
            #endregion

            public GenerateIsMappedMaskJob(
                NativeArray<PixelMapping> mapping,
                Vector2Int mappingSize,
                NativeArray<bool> isMappedMask,
                Vector2Int isMappedMaskSize
            )
            {
                _mapping = mapping;
                _mappingSize = mappingSize;
                _isMappedMask = isMappedMask;
                _isMappedMaskSize = isMappedMaskSize;
            }

            /// <summary>
            /// Index i is row-major over the output size: with width 256, i = 517 gives x = 5 and y
            /// = 2.
            /// </summary>
            public void Execute(int i)
            {
                var x = i % _isMappedMaskSize.x;
                var y = i / _isMappedMaskSize.x;

                GenerateIsMappedMask(_mapping, _mappingSize, _isMappedMask, _isMappedMaskSize, x, y);
            }
            
            private static void GenerateIsMappedMask(
                NativeArray<PixelMapping> mapping,
                Vector2Int mappingSize,
                NativeArray<bool> isMappedMask, 
                Vector2Int isMappedMaskSize,
                int baseX,
                int baseY)
            {
                // An exact integer, since Convert rejects sizes that do not divide. With mapping
                // 1024 and base 256 it is 4, so pixel (2, 3) scans mapping columns 8..11 and rows
                // 12..15.
                var uvScaleX = mappingSize.x / isMappedMaskSize.x;
                var uvScaleY = mappingSize.y / isMappedMaskSize.y;

                // The clamps keep the block inside the mapping texture; with exact scales the end
                // of the last block equals the mapping size, so they leave the values unchanged.
                var startYMap = Mathf.Clamp((baseY + 0) * uvScaleY, 0, mappingSize.y);
                var endYMap = Mathf.Clamp((baseY + 1) * uvScaleY, 0, mappingSize.y);
                var startXMap = Mathf.Clamp((baseX + 0) * uvScaleX, 0, mappingSize.x);
                var endXMap = Mathf.Clamp((baseX + 1) * uvScaleX, 0, mappingSize.x);


                var foundIsMapped = false;
                // Scan all UV space and find if it is mapped to somewhere in the new bitmap.
                for (var mapY = startYMap; mapY < endYMap; mapY++)
                {
                    for (var mapX = startXMap; mapX < endXMap; mapX++)
                    {
                        var mapIndex = mapY * mappingSize.x + mapX;

                        // OR-accumulates over the whole block without an early exit.
                        foundIsMapped |= mapping[mapIndex].IsMapped;
                    }
                }

                isMappedMask[baseY * isMappedMaskSize.x + baseX] = foundIsMapped;
            }
        }

        /// <summary>
        /// Mapped pixels are copied unchanged, and each unmapped pixel with at least one mapped
        /// 8-neighbor becomes mapped with their weighted average; any other pixel stays clear and
        /// unmapped.
        /// </summary>
        [BurstCompile]
        private struct DilateJob : IJobParallelFor
        {
            #region Input
            
            /// <summary>
            /// Reads come from one buffer pair and writes go to the other, so each pixel sees only
            /// the previous pass and never a neighbor already updated in this pass.
            /// </summary>
            [ReadOnly] private readonly NativeArray<Color> _currentBitmapPremultiplied;
            [WriteOnly] private NativeArray<Color> _nextBitmapPremultiplied;
            [ReadOnly] private readonly NativeArray<bool> _currentIsMappedMask;
            [WriteOnly] private NativeArray<bool> _nextIsMappedMask;
            private readonly Vector2Int _bitmapSize;
            
            #endregion

            public DilateJob(
                NativeArray<Color> currentBitmapPremultiplied,
                NativeArray<Color> nextBitmapPremultiplied,
                NativeArray<bool> currentIsMappedMask,
                NativeArray<bool> nextIsMappedMask,
                Vector2Int bitmapSize)
            {
                _currentBitmapPremultiplied = currentBitmapPremultiplied;
                _nextBitmapPremultiplied = nextBitmapPremultiplied;
                _currentIsMappedMask = currentIsMappedMask;
                _nextIsMappedMask = nextIsMappedMask;
                _bitmapSize = bitmapSize;
            }

            /// <summary>
            /// Converts the flat index to x and y in the same row-major layout as the other jobs.
            /// </summary>
            public void Execute(int i)
            {
                var x = i % _bitmapSize.x;
                var y = i / _bitmapSize.x;
                Dilate(_currentBitmapPremultiplied, _nextBitmapPremultiplied, _currentIsMappedMask,
                    _nextIsMappedMask, _bitmapSize, x, y);
            }

            /// <summary>
            /// Coordinates outside the bitmap count as unmapped; the index is computed first but
            /// read only after the bounds checks pass, because &amp;&amp; short-circuits.
            /// </summary>
            private static bool IsMapped(NativeArray<bool> isMappedMask, Vector2Int bitmapSize, int x, int y)
            {
                var index = y * bitmapSize.x + x;
                return 0 <= x && x < bitmapSize.x
                               && 0 <= y && y < bitmapSize.y
                               && isMappedMask[index];
            }

            /// <summary>
            /// Find and return color of a pixel on the bitmap, and also returns its weight (0 or 1)
            /// depending on whether it is off screen or not.
            /// </summary>
            private static Color FetchColor(NativeArray<Color> bitmap, NativeArray<bool> isMappedMask,
                Vector2Int bitmapSize,
                int x, int y, out float weight)
            {
                // Weight is 0 both outside the bitmap and for in-range neighbors not yet mapped,
                // so only pixels baked by BakeJob or filled by earlier passes feed the average.
                if (!IsMapped(isMappedMask, bitmapSize, x, y))
                {
                    weight = 0.0f;
                    return Color.clear;
                }

                var index = y * bitmapSize.x + x;
                weight = 1.0f;
                return bitmap[index];
            }

            /// <summary>
            /// Perform one step of dilation.
            /// Dilation is a image processing technique that spreads the colors outside of the marked area to reduce
            /// bleeding.
            /// </summary>
            private static void Dilate(
                NativeArray<Color> currentBitmapPremultiplied,
                NativeArray<Color> nextBitmapPremultiplied,
                NativeArray<bool> currentIsMappedMask,
                NativeArray<bool> nextIsMappedMask,
                Vector2Int bitmapSize,
                int baseX, int baseY)
            {
                var index = baseY * bitmapSize.x + baseX;
                // Already mapped pixels keep their color, so dilation never changes baked content.
                if (IsMapped(currentIsMappedMask, bitmapSize, baseX, baseY))
                {
                    nextBitmapPremultiplied[index] = currentBitmapPremultiplied[index];
                    nextIsMappedMask[index] = true;
                    return;
                }

                // Top is y - 1 in array order; the eight fetches cover the full 3x3 neighborhood
                // except the center.
                var topColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX, baseY - 1,
                    out var topWeight);
                var rightColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX + 1,
                    baseY, out var rightWeight);
                var bottomColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX,
                    baseY + 1, out var bottomWeight);
                var leftColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX - 1,
                    baseY, out var leftWeight);
                var topRightColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX + 1,
                    baseY - 1, out var topRightWeight);
                var bottomRightColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX + 1,
                    baseY + 1, out var bottomRightWeight);
                var bottomLeftColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX - 1,
                    baseY + 1,
                    out var bottomLeftWeight);
                var topLeftColor = FetchColor(currentBitmapPremultiplied, currentIsMappedMask, bitmapSize, baseX - 1,
                    baseY - 1, out var topLeftWeight);

                // Adjacent colors are considered more important for blurring, so increase the weight for the adjacents
                const float dilationStrengthCompensationFactor = 4.0f;
                // Edge neighbors weigh 4 and diagonals 1. Example: with only left (color L) and
                // top-left (color T) mapped, the result is (4L + T) / 5; with a single mapped
                // neighbor the pixel copies its color.
                topWeight *= dilationStrengthCompensationFactor;
                rightWeight *= dilationStrengthCompensationFactor;
                bottomWeight *= dilationStrengthCompensationFactor;
                leftWeight *= dilationStrengthCompensationFactor;

                var sum = topColor * topWeight + rightColor * rightWeight + bottomColor * bottomWeight +
                          leftColor * leftWeight +
                          topRightColor * topRightWeight + bottomRightColor * bottomRightWeight +
                          bottomLeftColor * bottomLeftWeight + topLeftColor * topLeftWeight;
                var weightSum =
                    topWeight + rightWeight + bottomWeight + leftWeight + topRightWeight + bottomRightWeight +
                    bottomLeftWeight + topLeftWeight;

                // Any mapped neighbor marks the pixel mapped for the next pass, which is how the
                // filled band grows by one pixel each pass.
                var newIsMapped = weightSum > 0;
                var newColor = newIsMapped ? sum / weightSum : Color.clear;

                nextBitmapPremultiplied[index] = newColor;
                nextIsMappedMask[index] = newIsMapped;
            }
        }

        /// <summary>
        /// Computes each output pixel from the mapping texels in a window around it: every mapped
        /// texel's UV is sampled from the base bitmap, weighted by the window kernel at that
        /// texel's offset, and the weights are normalized.
        /// </summary>
        [BurstCompile]
        private struct BakeJob : IJobParallelFor
        {
            #region Input
            
            private readonly Settings _settings;
            [WriteOnly] private NativeArray<Color> _remappedBitmapPremultiplied;
            [ReadOnly] private readonly NativeArray<PixelMapping> _mapping;
            private readonly Vector2Int _mappingSize;
            [ReadOnly] private readonly NativeArray<Color> _baseBitmapPremultiplied;
            [ReadOnly] private readonly NativeArray<bool> _isMappedMask;
            private readonly Vector2Int _baseBitmapSize;
            
            #endregion

            public BakeJob(
                Settings settings,
                NativeArray<Color> remappedBitmapPremultiplied,
                NativeArray<PixelMapping> mapping,
                Vector2Int mappingSize,
                NativeArray<Color> baseBitmapPremultiplied,
                NativeArray<bool> isMappedMask,
                Vector2Int baseBitmapSize
            )
            {
                _settings = settings;
                _remappedBitmapPremultiplied = remappedBitmapPremultiplied;
                _mapping = mapping;
                _mappingSize = mappingSize;
                _baseBitmapPremultiplied = baseBitmapPremultiplied;
                _isMappedMask = isMappedMask;
                _baseBitmapSize = baseBitmapSize;
            }

            /// <summary>
            /// Converts the flat index to x and y over the base size, which is also the output
            /// size.
            /// </summary>
            public void Execute(int i)
            {
                var x = i % _baseBitmapSize.x;
                var y = i / _baseBitmapSize.x;

                RemapBitmap(_settings, _remappedBitmapPremultiplied, _mapping, _mappingSize, _baseBitmapPremultiplied, _isMappedMask, _baseBitmapSize, x, y);
            }
            
            /// <summary>
            /// Works in output-pixel units: mapping texel mapX has its center at (mapX + 0.5) /
            /// scale, and this is compared with the output pixel center baseX + 0.5. The result is
            /// clear when the mask is false or when the weights sum below float.Epsilon.
            /// </summary>
            private static void RemapBitmap(
            Settings settings,
            NativeArray<Color> remappedBitmapPremultiplied,
            NativeArray<PixelMapping> mapping,
            Vector2Int mappingSize,
            NativeArray<Color> baseBitmapPremultiplied,
            NativeArray<bool> isMappedMask,
            Vector2Int baseBitmapSize,
            int baseX, int baseY
        )
        {
            // For better performance, we do not scan the entire remapping region for each pixel, but scale the coordinates
            // before traversing and scan only where needed (window size assisted by interpolation)
            var windowSizeInPixels = settings.RemappingWindowSize;
            // scale between the mapping and the baseTexture resolution
            var uvScaleX = mappingSize.x / baseBitmapSize.x;
            var uvScaleY = mappingSize.y / baseBitmapSize.y;
            // Start sampling from the center of the base pixel
            // e.g. (x, y) => (x + 0.5, y +0.5)
            var baseCenterY = baseY + 0.5f;

            // vertical extent in the mapping texture
            var minMapYStart = Mathf.Clamp((baseY - windowSizeInPixels) * uvScaleY, 0, mappingSize.y);
            // Example with scale 4, window 1 and baseY 10: rows 36 to 44 (45 exclusive), whose
            // centers 9.125 to 11.125 lie at offsets -1.375 to 0.625 from the center 10.5. At the
            // top edge the start clamps to 0.
            var minMapYEnd = Mathf.Clamp((baseY + windowSizeInPixels) * uvScaleY + 1, 0, mappingSize.y);

            // Cull if no pixel is mapped
            if (!isMappedMask[baseY * baseBitmapSize.x + baseX])
            {
                // Only the pixel's own block decides: it stays clear here even if the window
                // reaches mapped texels in neighboring blocks, and dilation may fill it later.
                remappedBitmapPremultiplied[baseY * baseBitmapSize.x + baseX] = Color.clear;
                return;
            }

            var baseCenterX = baseX + 0.5f;
            // horizontal extent in the mapping texture
            var minMapXStart = Mathf.Clamp((baseX - windowSizeInPixels) * uvScaleX, 0, mappingSize.x);
            var minMapXEnd = Mathf.Clamp((baseX + windowSizeInPixels) * uvScaleX + 1, 0, mappingSize.x);

            // variables for accumulation
            var sum = new Color(0, 0, 0, 0);
            var weightSum = 0.0f;

            // iterate the mapping window in the mapping texture
            for (var mapY = minMapYStart; mapY < minMapYEnd; mapY++)
            {
                // The 0.5f term makes this a float division; with scale 4, row 37 gives 9.375.
                var uvY = (mapY + 0.5f) / uvScaleY;

                for (var mapX = minMapXStart; mapX < minMapXEnd; mapX++)
                {
                    var uvX = (mapX + 0.5f) / uvScaleX;

                    var pixelMapping = mapping[mapY * mappingSize.x + mapX];
                    // Unmapped texels contribute neither color nor weight.
                    if (!pixelMapping.IsMapped) continue;
                    // UV comes from the texel's red and green channels; after the flip below, the
                    // samplers read at row position height * (1 - v), e.g. v = 0.25 on a 256-high
                    // base gives 192.
                    var uv = pixelMapping.UV;
                    uv.y = 1.0f - uv.y; // Invert Y

                    // Sampling Weight from the remapping window filter before interpolation.
                    var currentWindowWeight = 0.0f;
                    // Offsets between this texel's center and the output pixel center, fed
                    // separably to the window kernel.
                    var stepX = uvX - baseCenterX;
                    var stepY = uvY - baseCenterY;
                    // Any enum value not listed leaves the weight at 0, so the texel is ignored.
                    switch (settings.RemappingFilterMethod)
                    {
                        case FilterMethod.Box:
                            currentWindowWeight = BoxFilter(stepX) * BoxFilter(stepY);
                            break;
                        case FilterMethod.Bilinear:
                            currentWindowWeight = BilinearFilter(stepX) * BilinearFilter(stepY);
                            break;
                        case FilterMethod.Mitchell:
                            currentWindowWeight = MitchellFilter(stepX) * MitchellFilter(stepY);
                            break;
                        case FilterMethod.Lanczos2:
                            currentWindowWeight = Lanczos2Filter(stepX) * Lanczos2Filter(stepY);
                            break;
                        case FilterMethod.Lanczos3:
                            currentWindowWeight = Lanczos3Filter(stepX) * Lanczos3Filter(stepY);
                            break;
                    }

                    var currentColor = new Color(0, 0, 0, 0);
                    // Any enum value not listed leaves the color clear.
                    switch (settings.BaseTextureFilterMethod)
                    {
                        case FilterMethod.Box:
                            currentColor = SampleBox(baseBitmapPremultiplied, baseBitmapSize, uv);
                            break;
                        case FilterMethod.Bilinear:
                            currentColor = SampleBilinear(baseBitmapPremultiplied, baseBitmapSize, uv);
                            break;
                        case FilterMethod.Mitchell:
                            currentColor = SampleMitchell(baseBitmapPremultiplied, baseBitmapSize, uv);
                            break;
                        case FilterMethod.Lanczos2:
                            currentColor = SampleLanczos2(baseBitmapPremultiplied, baseBitmapSize, uv);
                            break;
                        case FilterMethod.Lanczos3:
                            currentColor = SampleLanczos3(baseBitmapPremultiplied, baseBitmapSize, uv);
                            break;
                    }


                    // Mitchell and Lanczos can give negative weights, so the sum can go outside
                    // 0..1 until ConvertToStraight clamps it.
                    sum += currentColor * currentWindowWeight;
                    weightSum += currentWindowWeight;
                }
            }

            Color resultPixel;
            // The signed sum is compared, so a negative total also gives clear.
            if (weightSum < float.Epsilon)
            {
                resultPixel = new Color(0, 0, 0, 0);
            }
            else
            {
                // Normalizing keeps brightness when the window is cut by the culled window edges
                // or the texture border.
                resultPixel = sum / weightSum;
            }

            remappedBitmapPremultiplied[baseY * baseBitmapSize.x + baseX] = resultPixel;
        }
        
        /// <summary>
        /// Evaluates the base bitmap at UV (u, v) by weighting pixels around x = width * u and y =
        /// height * v, then dividing by the weight sum.
        /// </summary>
        private static Color SampleBox(
            NativeArray<Color> baseBitmapPremultiplied,
            Vector2Int baseBitmapSize,
            Vector2 uvCoord)
        {
            var width = baseBitmapSize.x;
            var height = baseBitmapSize.y;
            var floatWidth = (float) width;
            var floatHeight = (float) height;
            var x = floatWidth * uvCoord.x;
            var y = floatHeight * uvCoord.y;
            // The footprint is clamped to the bitmap, so indexing stays in range. Example: width
            // 256 and u = 0.5 give x = 128, columns 127..128, and only column 127 (offset -0.5)
            // gets weight. UVs far outside 0..1 give an empty loop and return clear.
            var minX = Mathf.FloorToInt(Mathf.Clamp(x - 1.0f, 0.0f, floatWidth));
            var minY = Mathf.FloorToInt(Mathf.Clamp(y - 1.0f, 0.0f, floatHeight));
            var maxX = Mathf.CeilToInt(Mathf.Clamp(x + 1.0f, 0.0f, floatWidth));
            var maxY = Mathf.CeilToInt(Mathf.Clamp(y + 1.0f, 0.0f, floatHeight));
            var weightSum = 0.0f;
            var sum = new Color(0, 0, 0, 0);
            for (var sampleY = minY; sampleY < maxY; sampleY++)
            {
                for (var sampleX = minX; sampleX < maxX; sampleX++)
                {
                    var weight = BoxFilter(sampleX + 0.5f - x) * BoxFilter(sampleY + 0.5f - y);
                    var color = baseBitmapPremultiplied[sampleY * baseBitmapSize.x + sampleX];
                    weightSum += weight;
                    sum += color * weight;
                }
            }

            // Also covers empty footprints and weights that cancel out.
            if (Mathf.Abs(weightSum) < float.Epsilon)
            {
                return Color.clear;
            }

            return sum / weightSum;
        }

        /// <summary>
        /// Same footprint logic as SampleBox but with tent weights.
        /// </summary>
        private static Color SampleBilinear(
            NativeArray<Color> baseBitmapPremultiplied,
            Vector2Int baseBitmapSize,
            Vector2 uvCoord)
        {
            var width = baseBitmapSize.x;
            var height = baseBitmapSize.y;
            var floatWidth = (float) width;
            var floatHeight = (float) height;
            var x = floatWidth * uvCoord.x;
            var y = floatHeight * uvCoord.y;
            // Example: x = 128.3 scans columns 127..129 with offsets -0.8, 0.2 and 1.2, giving
            // weights 0.2, 0.8 and 0.
            var minX = Mathf.FloorToInt(Mathf.Clamp(x - 1.0f, 0.0f, floatWidth));
            var minY = Mathf.FloorToInt(Mathf.Clamp(y - 1.0f, 0.0f, floatHeight));
            var maxX = Mathf.CeilToInt(Mathf.Clamp(x + 1.0f, 0.0f, floatWidth));
            var maxY = Mathf.CeilToInt(Mathf.Clamp(y + 1.0f, 0.0f, floatHeight));
            var weightSum = 0.0f;
            var sum = new Color(0, 0, 0, 0);
            for (var sampleY = minY; sampleY < maxY; sampleY++)
            {
                for (var sampleX = minX; sampleX < maxX; sampleX++)
                {
                    var weight = BilinearFilter(sampleX + 0.5f - x) * BilinearFilter(sampleY + 0.5f - y);
                    var color = baseBitmapPremultiplied[sampleY * baseBitmapSize.x + sampleX];
                    weightSum += weight;
                    sum += color * weight;
                }
            }

            if (Mathf.Abs(weightSum) < float.Epsilon)
            {
                return Color.clear;
            }

            return sum / weightSum;
        }

        /// <summary>
        /// Footprint of ±2 pixels, up to 5 taps per axis; negative lobe weights let the normalized
        /// result overshoot its inputs.
        /// </summary>
        private static Color SampleLanczos2(
            NativeArray<Color> baseBitmapPremultiplied,
            Vector2Int baseBitmapSize,
            Vector2 uvCoord)
        {
            var width = baseBitmapSize.x;
            var height = baseBitmapSize.y;
            var floatWidth = (float) width;
            var floatHeight = (float) height;
            var x = floatWidth * uvCoord.x;
            var y = floatHeight * uvCoord.y;
            // Widened to the kernel radius of 2, so every tap with nonzero weight is scanned
            // unless the texture edge cuts it off.
            var minX = Mathf.FloorToInt(Mathf.Clamp(x - 2.0f, 0.0f, floatWidth));
            var minY = Mathf.FloorToInt(Mathf.Clamp(y - 2.0f, 0.0f, floatHeight));
            var maxX = Mathf.CeilToInt(Mathf.Clamp(x + 2.0f, 0.0f, floatWidth));
            var maxY = Mathf.CeilToInt(Mathf.Clamp(y + 2.0f, 0.0f, floatHeight));
            var weightSum = 0.0f;
            var sum = new Color(0, 0, 0, 0);
            for (var sampleY = minY; sampleY < maxY; sampleY++)
            {
                for (var sampleX = minX; sampleX < maxX; sampleX++)
                {
                    var weight = Lanczos2Filter(sampleX + 0.5f - x) * Lanczos2Filter(sampleY + 0.5f - y);
                    var color = baseBitmapPremultiplied[sampleY * baseBitmapSize.x + sampleX];
                    weightSum += weight;
                    sum += color * weight;
                }
            }

            if (Mathf.Abs(weightSum) < float.Epsilon)
            {
                return Color.clear;
            }

            return sum / weightSum;
        }

        /// <summary>
        /// Footprint of ±3 pixels, up to 7 taps per axis, to match the Lanczos3 radius.
        /// </summary>
        private static Color SampleLanczos3(
            NativeArray<Color> baseBitmapPremultiplied,
            Vector2Int baseBitmapSize,
            Vector2 uvCoord)
        {
            var width = baseBitmapSize.x;
            var height = baseBitmapSize.y;
            var floatWidth = (float) width;
            var floatHeight = (float) height;
            var x = floatWidth * uvCoord.x;
            var y = floatHeight * uvCoord.y;
            var minX = Mathf.FloorToInt(Mathf.Clamp(x - 3.0f, 0.0f, floatWidth));
            var minY = Mathf.FloorToInt(Mathf.Clamp(y - 3.0f, 0.0f, floatHeight));
            var maxX = Mathf.CeilToInt(Mathf.Clamp(x + 3.0f, 0.0f, floatWidth));
            var maxY = Mathf.CeilToInt(Mathf.Clamp(y + 3.0f, 0.0f, floatHeight));
            var weightSum = 0.0f;
            var sum = new Color(0, 0, 0, 0);
            for (var sampleY = minY; sampleY < maxY; sampleY++)
            {
                for (var sampleX = minX; sampleX < maxX; sampleX++)
                {
                    var weight = Lanczos3Filter(sampleX + 0.5f - x) * Lanczos3Filter(sampleY + 0.5f - y);
                    var color = baseBitmapPremultiplied[sampleY * baseBitmapSize.x + sampleX];
                    weightSum += weight;
                    sum += color * weight;
                }
            }

            if (Mathf.Abs(weightSum) < float.Epsilon)
            {
                return Color.clear;
            }

            return sum / weightSum;
        }

        /// <summary>
        /// Footprint of ±2 pixels, matching the Mitchell radius.
        /// </summary>
        private static Color SampleMitchell(
            NativeArray<Color> baseBitmapPremultiplied,
            Vector2Int baseBitmapSize,
            Vector2 uvCoord)
        {
            var width = baseBitmapSize.x;
            var height = baseBitmapSize.y;
            var floatWidth = (float) width;
            var floatHeight = (float) height;
            var x = floatWidth * uvCoord.x;
            var y = floatHeight * uvCoord.y;
            var minX = Mathf.FloorToInt(Mathf.Clamp(x - 2.0f, 0.0f, floatWidth));
            var minY = Mathf.FloorToInt(Mathf.Clamp(y - 2.0f, 0.0f, floatHeight));
            var maxX = Mathf.CeilToInt(Mathf.Clamp(x + 2.0f, 0.0f, floatWidth));
            var maxY = Mathf.CeilToInt(Mathf.Clamp(y + 2.0f, 0.0f, floatHeight));
            var weightSum = 0.0f;
            var sum = new Color(0, 0, 0, 0);
            for (var sampleY = minY; sampleY < maxY; sampleY++)
            {
                for (var sampleX = minX; sampleX < maxX; sampleX++)
                {
                    // At an exact pixel center the taps weigh about 0.889 and 0.056 on each side,
                    // summing to 1; the division mainly corrects footprints clipped at the edges.
                    var weight = MitchellFilter(sampleX + 0.5f - x) * MitchellFilter(sampleY + 0.5f - y);
                    var color = baseBitmapPremultiplied[sampleY * baseBitmapSize.x + sampleX];
                    weightSum += weight;
                    sum += color * weight;
                }
            }

            if (Mathf.Abs(weightSum) < float.Epsilon)
            {
                return Color.clear;
            }

            return sum / weightSum;
        }
        }
    }
}
