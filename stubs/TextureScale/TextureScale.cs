// Stand-in for the TextureScale texture-resizing script: resizes a readable texture in place.
using UnityEngine;

public static class TextureScale
{
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        var pixels = new Color[newWidth * newHeight];
        for (var y = 0; y < newHeight; y++)
        for (var x = 0; x < newWidth; x++)
            pixels[y * newWidth + x] = tex.GetPixelBilinear((x + 0.5f) / newWidth, (y + 0.5f) / newHeight);
        tex.Reinitialize(newWidth, newHeight);
        tex.SetPixels(pixels);
        tex.Apply();
    }
}
