/*
 * Turns a mesh whose bone names are resolved ids back into its unresolved form, copies it
 * shallowly, or cuts one submesh out into a mesh of its own. ToUnresolved copies every array and
 * maps each bone name through its own ToUnresolved. ShallowClone shares all arrays with the
 * source. ExtractSubmesh keeps only the vertices the chosen submesh references and renumbers its
 * indices to match that smaller vertex set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.Common.Types
{
    public sealed class ResolvedMesh : Mesh<ResolvedBoneId>
    {
        /// <summary>
        /// Only the channels from Vertices through UV8 are null-checked and stay null when absent;
        /// a null BoneWeights, BlendShapes, Submeshes, BoneNames or Bindposes makes ToArray throw.
        /// Only the arrays are copied, so the new Submeshes array still holds the same Submesh
        /// objects as this mesh.
        /// </summary>
        public UnresolvedMesh ToUnresolved()
        {
            return new UnresolvedMesh()
            {
                Vertices = Vertices?.ToArray(),
                Normals = Normals?.ToArray(),
                Tangents = Tangents?.ToArray(),
                Colors = Colors?.ToArray(),
                UV = UV?.ToArray(),
                UV2 = UV2?.ToArray(),
                UV3 = UV3?.ToArray(),
                UV4 = UV4?.ToArray(),
                UV5 = UV5?.ToArray(),
                UV6 = UV6?.ToArray(),
                UV7 = UV7?.ToArray(),
                UV8 = UV8?.ToArray(),
                BoneWeights = BoneWeights.ToArray(),
                BlendShapes = BlendShapes.ToArray(),
                Submeshes = Submeshes.ToArray(),
                BoneNames = BoneNames.Select(boneName => boneName.ToUnresolved()).ToArray(),
                Bindposes = Bindposes.ToArray(),
                Bounds = Bounds,
            };
        }

        /// <summary>
        /// Every array is shared, so assigning a new array to a property of the clone leaves the
        /// source alone, but writing to an element shows in both meshes.
        /// </summary>
        public ResolvedMesh ShallowClone()
        {
            return new ResolvedMesh()
            {
                Vertices = this.Vertices,
                Normals = this.Normals,
                Tangents = this.Tangents,
                Colors = this.Colors,
                UV = this.UV,
                UV2 = this.UV2,
                UV3 = this.UV3,
                UV4 = this.UV4,
                UV5 = this.UV5,
                UV6 = this.UV6,
                UV7 = this.UV7,
                UV8 = this.UV8,
                BoneWeights = this.BoneWeights,
                BlendShapes = this.BlendShapes,
                Submeshes = this.Submeshes,
                BoneNames = this.BoneNames,
                Bindposes = this.Bindposes,
                Bounds = this.Bounds,
            };
        }

        public ResolvedMesh ExtractSubmesh(string submeshKey)
        {
            // First throws InvalidOperationException when no submesh has the key; if several
            // match, the earliest one is used.
            var submesh = Submeshes.First(s => s.SubmeshKey == submeshKey);

            // Distinct keeps first-occurrence order, which fixes the new vertex order: indices
            // [5,2,5,7] give [5,2,7], so old vertices 5, 2 and 7 become new vertices 0, 1 and 2.
            // The sequence is lazy and is enumerated again by each Select below.
            var newIndicesDistinct = submesh.Indices.Distinct();
            var newVertices = newIndicesDistinct.Select(x => this.Vertices[x]).ToArray();
            // Normals, tangents and the first UV set are carried over only when present; colors,
            // UV2 to UV8 and blend shapes are not, while vertices and bone weights must exist.
            var newNormals = this.Normals == null ? null : newIndicesDistinct.Select(x => this.Normals[x]).ToArray();
            var newTangents = this.Tangents == null ? null : newIndicesDistinct.Select(x => this.Tangents[x]).ToArray();
            var newUv = this.UV == null ? null : newIndicesDistinct.Select(x => this.UV[x]).ToArray();
            var newBoneWeights = newIndicesDistinct.Select(x => this.BoneWeights[x]).ToArray();

            var oldIndicesAsDictKey = newIndicesDistinct;
            // Maps each old index to its position in the distinct sequence, giving {5→0, 2→1, 7→2}
            // for the example above.
            var indexConvertTable = oldIndicesAsDictKey.Select((x, i) => new KeyValuePair<int, int>(x, i))
                .ToDictionary(x => x.Key, x => x.Value);

            // The submesh's indices are rewritten through the table, so [5,2,5,7] becomes
            // [0,1,0,2]; the topology stays the same.
            var newIndices = submesh.Indices.Select(x => indexConvertTable[x]).ToArray();

            var newSubmesh = new Submesh()
            {
                SubmeshKey = submesh.SubmeshKey,
                MeshTopology = submesh.MeshTopology,
                Indices = newIndices,
            };

            // Bone names and bindposes are copied whole, so the bone indices inside the kept
            // weights still point at the right bones; Bounds is the full mesh's box, not
            // recomputed for the subset.
            return new ResolvedMesh()
            {
                Vertices = newVertices,
                Normals = newNormals,
                Tangents = newTangents,
                UV = newUv,
                BoneWeights = newBoneWeights,
                BlendShapes = new BlendShape[0],
                Submeshes = new[] { newSubmesh },
                BoneNames = this.BoneNames.ToArray(),
                Bindposes = this.Bindposes.ToArray(),
                Bounds = Bounds,
            };
        }
    }
}
