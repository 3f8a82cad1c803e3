/*
 * Copies each submesh of a Unity mesh, its topology and index list, into Submesh objects tagged
 * with caller-supplied keys, and writes such objects back into a mesh. Keys pair with submeshes by
 * position. The key count must equal the submesh count, or ConvertSubmeshes throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public static class MeshSubmeshConversionUtil
    {
        public static Submesh[] ConvertSubmeshes(Mesh mesh, IEnumerable<string> submeshKeys)
        {
            if (submeshKeys.Count() != mesh.subMeshCount)
            {
                throw new ArgumentException("mesh.subMeshCount != submeshKeys.Count()");
            }

            List<Submesh> submeshes = new List<Submesh>();
            for (int subMeshIndex = 0; subMeshIndex < mesh.subMeshCount; ++subMeshIndex)
            {
                MeshTopology meshTopology = mesh.GetTopology(subMeshIndex);
                int[] indices = mesh.GetIndices(subMeshIndex);

                Submesh submesh = new Submesh
                {
                    SubmeshKey = submeshKeys.ElementAt(subMeshIndex),
                    MeshTopology = meshTopology,
                    Indices = indices
                };
                submeshes.Add(submesh);
            }

            return submeshes.ToArray();
        }

        public static void SetSubmeshesToUnity(Mesh mesh, Submesh[] Submeshes)
        {
            // Setting the count first resizes the mesh's submesh list before each slot is filled.
            // Keys are not written back. Bounds are not recalculated, because the last SetIndices
            // argument is false.
            mesh.subMeshCount = Submeshes.Length;
            for (int subMeshIndex = 0; subMeshIndex < Submeshes.Length; ++subMeshIndex)
            {
                Submesh subMesh = Submeshes[subMeshIndex];
                MeshTopology meshTopology = subMesh.MeshTopology;
                int[] indices = subMesh.Indices;
                mesh.SetIndices(indices, meshTopology, subMeshIndex, false);
            }
        }
    }
}
