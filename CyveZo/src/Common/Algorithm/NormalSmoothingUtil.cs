/*
 * Turns per-vertex normals toward +Z by a per-vertex weight.
 * CreateNormalSmoothingMaskTextureBuffer first samples the red channel of a mask texture at each
 * vertex UV into a float buffer. SmoothNormals or SmoothNormalsInplace then slerps each mesh
 * normal toward +Z by that weight times intensity.
 */
using System.IO.Compression;
using UnityEngine;
using Unity.Collections;
using Unity.Jobs;
using CyveZo.Unsafe;
using CyveZo.Common.Format;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
    using Unity = UnityEngine;
    public static class NormalSmoothingUtil
    {
        static Unity.Vector3 Z_POSITIVE = new Vector3(0, 0, 1);

        public static Unity.Vector3[] SmoothNormals<BoneId>(
            Mesh<BoneId> mesh, float[] normalSmoothingMaskTextureBuffer, float intensity)
        {
            var newNormals = new Unity.Vector3[mesh.Vertices.Length];
            SmoothNormalsInplace(mesh, newNormals, normalSmoothingMaskTextureBuffer, intensity);
            return newNormals;
        }

        /// <summary>
        /// Just like <seealso cref="SmoothNormals{BoneId}"/>, but this function uses pre-allocated array.
        /// You can re-use the array to reduce malloc.
        /// </summary>
        public static void SmoothNormalsInplace<BoneId>(
            Mesh<BoneId> mesh, Unity.Vector3[] newNormals, float[] normalSmoothingMaskTextureBuffer, float intensity)
        {
            var numVertices = mesh.Vertices.Length;
            var normals = mesh.Normals;

            for (int i = 0; i < numVertices; i++)
            {
                var targetNormal = Z_POSITIVE;

                var normalSmoothingMask = normalSmoothingMaskTextureBuffer[i];

                // Vector3.Slerp clamps its fraction to 0..1, so weight 0 keeps the mesh normal and
                // a weight of 1 or more gives +Z; mask 0.5 with intensity 1 rotates the normal
                // halfway.
                newNormals[i] = Unity.Vector3.Slerp(normals[i], targetNormal, normalSmoothingMask * intensity);
            }
        }

        public static void CreateNormalSmoothingMaskTextureBuffer<BoneId>(Mesh<BoneId> mesh, float[] buffer, Texture2D normalSmoothingMaskTexture)
        {
            var numVertices = mesh.Vertices.Length;

            var uvArray = mesh.UV;

            var pixels = normalSmoothingMaskTexture.GetPixels32();

            for (int i = 0; i < numVertices; i++)
            {
                var uv = uvArray[i];
                // Rounds UV times size to a texel and wraps it with the modulo; with width 256, u
                // 0.5 gives column 128 and u 1.0 wraps to column 0. UVs are expected in 0..1.
                var widthMod = Mathf.RoundToInt(normalSmoothingMaskTexture.width * uv.x) % normalSmoothingMaskTexture.width;
                var heightMod = Mathf.RoundToInt(normalSmoothingMaskTexture.height * uv.y) % normalSmoothingMaskTexture.height;
                var xy = widthMod + normalSmoothingMaskTexture.width * heightMod;

                // Maps the red byte 0..255 to 0..1.
                buffer[i] = (float)(pixels[xy].r) / byte.MaxValue;
            }
        }
    }
}
