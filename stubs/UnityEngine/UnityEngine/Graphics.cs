// Stand-in for the Unity engine's Graphics and GL: blits copy pixels in memory; drawing calls draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Graphics
    {
        /// <summary>Copies the source's pixels into dest, resampled to its size. Shaders are not run here,
        /// so a blit through a material copies the source pixels unchanged. A null dest is the screen, which keeps nothing.</summary>
        public static void Blit(Texture source, RenderTexture dest) => Blit(source, dest, Vector2.one, Vector2.zero);
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) => Blit(source, dest, Vector2.one, Vector2.zero);

        public static void Blit(Texture source, RenderTexture dest, Vector2 scale, Vector2 offset)
        {
            if (dest == null || source == null) return;
            dest.Write(source.Resample(dest.width, dest.height, scale, offset));
        }

        public static void DrawTexture(Rect screenRect, Texture texture, Rect sourceRect, int leftBorder, int rightBorder, int topBorder, int bottomBorder, Material mat = null, int pass = -1) { }

        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer, Camera camera = null, int submeshIndex = 0,
            MaterialPropertyBlock properties = null, bool castShadows = true, bool receiveShadows = true, bool useLightProbes = true) { }
    }

    public static class GL
    {
        static readonly Stack<Matrix4x4> stack = new Stack<Matrix4x4>();
        static Matrix4x4 matrix = Matrix4x4.identity;

        public static void PushMatrix() => stack.Push(matrix);
        public static void PopMatrix() => matrix = stack.Count > 0 ? stack.Pop() : Matrix4x4.identity;
        public static void LoadPixelMatrix(float left, float right, float bottom, float top) => matrix = Matrix4x4.Ortho(left, right, bottom, top, -1f, 100f);

        /// <summary>Clears the active render texture's colour; depth is not kept.</summary>
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth = 1f)
        {
            if (!clearColor || RenderTexture.active == null) return;
            var px = RenderTexture.active.Texels;
            for (var i = 0; i < px.Length; i++) px[i] = backgroundColor;
        }
    }
}
