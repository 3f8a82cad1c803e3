/*
 * Checks UVConversionUtil.Convert, which fills each output texel by reading the base texture at
 * the UV stored in the red and green of the matching mapping texel. A 2×2 base of red, green, blue
 * and white is sampled through small float mappings. The cases are a plain remap with one unmapped
 * texel, a bilinear blend between neighbours, and dilation into an unmapped texel. A final case
 * checks that a base texture which is no longer readable is refused.
 */
using System;
using CyveZo.UVConversion;
using UnityEngine;
using Xunit;

public class UVConversionTests
{
    /// <summary>
    /// The order follows Texture2D's pixel arrays, row y = 0 first: red and green in row 0, blue
    /// and white in row 1.
    /// </summary>
    private static readonly Color32[] BasePixels =
    {
        new Color32(255, 0, 0, 255), new Color32(0, 255, 0, 255),
        new Color32(0, 0, 255, 255), new Color32(255, 255, 255, 255),
    };

    private static Texture2D MakeBase()
    {
        var texture = new Texture2D(2, 2, TextureFormat.RGBA32, false, false);
        texture.SetPixels32(BasePixels);
        texture.Apply();
        return texture;
    }

    /// <summary>Each mapping texel points at the centre of a base pixel; V runs from the top.</summary>
    private static Color MapTo(int x, int y) => new Color((x + 0.5f) / 2f, 1f - (y + 0.5f) / 2f, 0f, 1f);

    /// <summary>
    /// A zero window, box filtering and no dilation make each output texel a copy of the base pixel
    /// its UV falls in.
    /// </summary>
    private static readonly UVConversionUtil.Settings BoxSettings = new UVConversionUtil.Settings(
        remappingWindowSize: 0, remappingFilterMethod: UVConversionUtil.FilterMethod.Box,
        baseTextureFilterMethod: UVConversionUtil.FilterMethod.Box, dilationSize: 0);

    /// <summary>
    /// Colour channels may be off by one to absorb rounding; alpha must match exactly.
    /// </summary>
    private static void AssertClose(Color32 expected, Color32 actual)
    {
        Assert.InRange(actual.r, expected.r - 1, expected.r + 1);
        Assert.InRange(actual.g, expected.g - 1, expected.g + 1);
        Assert.InRange(actual.b, expected.b - 1, expected.b + 1);
        Assert.Equal(expected.a, actual.a);
    }

    [Fact]
    public void RemapsEachPixelFromTheUVItsMappingNames()
    {
        // RGBAFloat in linear space keeps the stored UVs exact, with no sRGB conversion.
        var mapping = new Texture2D(2, 2, TextureFormat.RGBAFloat, false, true);
        // Mirror the columns; the last texel is left unmapped (alpha below 0.9).
        mapping.SetPixels(new[] { MapTo(1, 0), MapTo(0, 0), MapTo(1, 1), new Color(0f, 0f, 0f, 0f) });
        mapping.Apply();

        var result = UVConversionUtil.Convert(BoxSettings, MakeBase(), mapping).GetPixels32();

        // MapTo(x, y) reads BasePixels[y * 2 + x]. For example, MapTo(1, 0) stores UV (0.75,
        // 0.75), which is expected to read green, BasePixels[1].
        AssertClose(BasePixels[1], result[0]);
        AssertClose(BasePixels[0], result[1]);
        AssertClose(BasePixels[3], result[2]);
        // The unmapped texel comes out fully transparent black.
        Assert.Equal(new Color32(0, 0, 0, 0), result[3]);
    }

    [Fact]
    public void BilinearSamplingBlendsTheNeighbouringRowAndColumn()
    {
        var mapping = new Texture2D(2, 2, TextureFormat.RGBAFloat, false, true);
        // Base positions in pixels: (0.5, 1.25) lies a quarter pixel from the centre of row 1
        // towards row 0, (0.75, 0.5) a quarter pixel from the centre of column 0 towards column 1.
        mapping.SetPixels(new[]
        {
            new Color(0.5f / 2f, 1f - 1.25f / 2f, 0f, 1f), new Color(0.75f / 2f, 1f - 0.5f / 2f, 0f, 1f),
            new Color(0f, 0f, 0f, 0f), new Color(0f, 0f, 0f, 0f),
        });
        mapping.Apply();
        var settings = new UVConversionUtil.Settings(0, UVConversionUtil.FilterMethod.Box, UVConversionUtil.FilterMethod.Bilinear, 0);

        var result = UVConversionUtil.Convert(settings, MakeBase(), mapping).GetPixels32();

        // Bilinear weights 0.25 and 0.75 of the two nearest pixels, blended in linear space.
        AssertClose(new Color(0.25f, 0f, 0.75f).gamma, result[0]);
        AssertClose(new Color(0.75f, 0.25f, 0f).gamma, result[1]);
    }

    [Fact]
    public void DilationFillsAnUnmappedPixelFromItsNeighbours()
    {
        var mapping = new Texture2D(2, 2, TextureFormat.RGBAFloat, false, true);
        // Three texels read the red pixel and the fourth is unmapped. With a dilation size of 1,
        // the fourth takes its colour from those neighbours.
        mapping.SetPixels(new[] { MapTo(0, 0), MapTo(0, 0), MapTo(0, 0), new Color(0f, 0f, 0f, 0f) });
        mapping.Apply();
        var settings = new UVConversionUtil.Settings(0, UVConversionUtil.FilterMethod.Box, UVConversionUtil.FilterMethod.Box, 1);

        var result = UVConversionUtil.Convert(settings, MakeBase(), mapping).GetPixels32();

        AssertClose(BasePixels[0], result[3]);
    }

    [Fact]
    public void RefusesATextureThatIsNotReadable()
    {
        var baseTexture = MakeBase();
        // Only the base texture loses its CPU copy; the mapping stays readable.
        baseTexture.Apply(updateMipmaps: false, makeNoLongerReadable: true);
        var mapping = new Texture2D(2, 2, TextureFormat.RGBAFloat, false, true);

        // Convert throws ArgumentException for the unreadable base texture.
        Assert.Throws<ArgumentException>(() => UVConversionUtil.Convert(UVConversionUtil.Settings.Default, baseTexture, mapping));
    }
}
