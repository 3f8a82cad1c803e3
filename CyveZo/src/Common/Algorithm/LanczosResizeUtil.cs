/*
 * Resamples a row-major Color array to a new size with a Lanczos filter of radius range, computing
 * each output pixel on its own. Resize maps every destination pixel back to a source position and
 * widens the window when shrinking. Interpolate sums filter-weighted, alpha-weighted neighbours
 * inside that window and then un-premultiplies the result. LanczosFilter and Sinc supply the
 * separable weight, and no state is shared between calls.
 */
using System.Linq;
using UnityEngine;


namespace CyveZo.Common.Algorithm {
	/// <summary>
	/// Lanczos3 補間でリサイズを行います。
	/// 参考：
	/// <a href="http://forum.devmaster.net/t/advanced-rasterization/6145" />
	/// <a href="https://tech.recruit-mp.co.jp/tech/engineer/entry-16400/" />
	/// </summary>
	public static class LanczosResizeUtil {
		/// <param name="range">補間窓のピクセルレンジ。2 以上では非常に処理速度が落ちます。</param>
		public static Color[] Resize(Color[] pixels, int srcWidth, int srcHeight, int dstWidth, int dstHeight, int range = 1) {
			// Scale factors and their inverses: shrinking 100 px to 50 px gives sx 0.5 and xFac 2,
			// so destination x maps to source x times 2.
			float sx = (float)dstWidth / srcWidth;
			float sy = (float)dstHeight / srcHeight;
			float xFac = 1f / sx;
			float yFac = 1f / sy;
			float n = range;
			float windowWidth = n;
			float windowHeight = n;
			// The window is widened by the inverse scale only when shrinking, so with range 1 and
			// xFac 2 it reaches 2 source pixels each side; when enlarging it stays at range.
			if (xFac > 1.0f) {
				windowWidth *= xFac;
			}
			if (yFac > 1.0f) {
				windowHeight *= yFac;
			}
			Color[] resizedPixels = new Color[dstWidth * dstHeight];
			for (int dstY = 0; dstY < dstHeight; dstY++) {
				for (int dstX = 0; dstX < dstWidth; dstX++) {
					// The source position has no half-pixel offset: with xFac 2, destination
					// column 10 samples around source column 20.
					float srcX = xFac * dstX;
					float srcY = yFac * dstY;
					resizedPixels[dstY * dstWidth + dstX] = Interpolate(pixels, srcWidth, srcHeight, srcX, srcY, windowWidth, windowHeight, range);
				}
			}
			return resizedPixels;
		}

		private static Color Interpolate(Color[] pixels, int srcWidth, int srcHeight, float srcX, float srcY, float windowWidth, float windowHeight, float n) {
			// The rates turn source distances back into filter units: with window 2 and n 1, a
			// pixel 2 away maps to 1 and gets weight 0.
			float windowWidthRate = n / windowWidth;
			float windowHeightRate = n / windowHeight;
			// Bounds are clamped to the image and truncated, and the loops treat right and bottom
			// as exclusive, so srcX 20 with window 2 visits columns 18 to 21.
			int windowLeft = (int)Mathf.Clamp(srcX - windowWidth, 0f, srcWidth);
			int windowTop = (int)Mathf.Clamp(srcY - windowHeight, 0f, srcHeight);
			int windowRight = (int)Mathf.Clamp(srcX + windowWidth, 0f, srcWidth);
			int windowBottom = (int)Mathf.Clamp(srcY + windowHeight, 0f, srcHeight);
			float blendWeightSum = 0f;
			float blendRSum = 0f;
			float blendGSum = 0f;
			float blendBSum = 0f;
			float blendASum = 0f;
			for (int windowY = windowTop; windowY < windowBottom; windowY++) {
				for (int windowX = windowLeft; windowX < windowRight; windowX++) {
					float blendWeight = LanczosFilter((windowX - srcX) * windowWidthRate, n) * LanczosFilter((windowY - srcY) * windowHeightRate, n);
					var blendPixel = pixels[windowY * srcWidth + windowX];
					// Colour is weighted by alpha as well, so transparent pixels add to the weight
					// sum but not to the colour; dividing later by the averaged alpha gives
					// sum(c·a·w)/sum(a·w).
					float blendWeightWithAlpha = blendPixel.a * blendWeight;
					blendWeightSum += blendWeight;
					blendRSum += blendPixel.r * blendWeightWithAlpha;
					blendGSum += blendPixel.g * blendWeightWithAlpha;
					blendBSum += blendPixel.b * blendWeightWithAlpha;
					blendASum += blendWeightWithAlpha;
				}
			}
			// An empty window, or weights that cancel out, gives transparent black.
			if (Mathf.Approximately(blendWeightSum, 0f)) {
				return Color.clear;
			}
			float a = blendASum / blendWeightSum;
			float r = blendRSum / blendWeightSum;
			float g = blendGSum / blendWeightSum;
			float b = blendBSum / blendWeightSum;
			const float epsilon = 0.0001f;
			float aantiPremultipliedDivisor = Mathf.Max(a, epsilon);  // Clamp to avoid division by zero
			// Negative filter lobes can push the un-premultiplied channels outside 0..1, hence
			// Clamp01 on the colour.
			return new Color(
				Mathf.Clamp01(r / aantiPremultipliedDivisor),
				Mathf.Clamp01(g / aantiPremultipliedDivisor),
				Mathf.Clamp01(b / aantiPremultipliedDivisor),
				a);
		}

		/// <summary>
		/// Zero at or beyond radius n; inside it is sinc(x)·sinc(x/n), so x 0 gives weight 1.
		/// </summary>
		private static float LanczosFilter(float x, float n) {
			if (Mathf.Abs(x) >= n) {
				return 0f;
			}
			return Sinc(x) * Sinc(x / n);
		}

		private static float Sinc(float x) {
			// Returns the limit 1 near zero instead of evaluating 0/0.
			if (Mathf.Approximately(x, 0f)) {
				return 1f;
			}
			return Mathf.Sin(Mathf.PI * x) / (Mathf.PI * x);
		}
	}
}
