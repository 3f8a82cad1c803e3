/*
 * Combines the skinned mesh renderers of a model into one new GameObject with a single
 * SkinnedMeshRenderer and mesh. Every material slot becomes a sub-mesh entry. Entries whose
 * renderers have the same bone array, whose sub-meshes have the same topology and whose material
 * is the same object are grouped into buckets, and each bucket becomes one sub-mesh of the result.
 * MergeSubMeshes builds the combined bone list and bind poses, appends every source vertex with
 * remapped bone weights, and joins blend shapes by name. It then writes each bucket's triangles
 * using a (mesh, vertex) to merged-index lookup, and destroys the original GameObject.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.Packer
{
	public static class MeshPacker
	{
		/// <summary>
		/// With no renderers given, only the renderer on gameObject itself is merged. The first
		/// renderer supplies the root bone.
		/// </summary>
		public static GameObject MergeMeshes(GameObject gameObject, SkinnedMeshRenderer[] mergeSkinnedMeshRenderers = null)
		{
			if (mergeSkinnedMeshRenderers == null)
			{
				mergeSkinnedMeshRenderers = new[] { gameObject.GetComponent<SkinnedMeshRenderer>() };
			}

			// meshes holds one entry per renderer, in the given order. idOfSubMeshes holds one
			// entry per material slot, tagged with the renderer's position in meshes so that
			// vertices and triangles can be found again later.
			var meshes = new List<InnerMesh>();
			var idOfSubMeshes = new List<InnerSubMesh>();
			for (var i = 0; i < mergeSkinnedMeshRenderers.Length; i++)
			{
				var smr = mergeSkinnedMeshRenderers[i];

				meshes.Add(new InnerMesh(smr));

				for (var j = 0; j < smr.sharedMaterials.Length; j++)
				{
					idOfSubMeshes.Add(new InnerSubMesh(smr, i, j));
				}
			}

			// If there are no material slots at all, nothing is built and the input object is
			// returned untouched.
			if (idOfSubMeshes.Count == 0)
			{
				return gameObject;
			}

			// Greedy grouping: each entry joins the first bucket whose members it can all merge
			// with, or else starts a new one. Example: slots s0 (material M), s1 (N) and s2 (M)
			// with equal bones and topology give the buckets [s0, s2] and [s1].
			var subMeshBuckets = new List<List<InnerSubMesh>>();
			foreach (var subMesh in idOfSubMeshes)
			{
				var found = false;
				foreach (var subMeshes in subMeshBuckets)
				{
					if (subMeshes.All(e => CanMerge(subMesh, e)))
					{
						subMeshes.Add(subMesh);
						found = true;
						break;
					}
				}

				if (!found)
				{
					subMeshBuckets.Add(new List<InnerSubMesh> { subMesh });
				}
			}

			var mergedGameObject = MergeSubMeshes(gameObject, meshes, subMeshBuckets);
			var rootBone = meshes[0].smr.rootBone;
			mergedGameObject.GetComponent<SkinnedMeshRenderer>().rootBone = rootBone;

			return mergedGameObject;
		}

		/// <summary>
		/// Two entries may share a merged sub-mesh only if all three checks pass. A null entry
		/// never merges.
		/// </summary>
		private static bool CanMerge(InnerSubMesh a, InnerSubMesh b)
		{
			if (a == null || b == null)
			{
				return false;
			}

			// Bone arrays must match element by element within a bucket.
			if (!a.smr.bones.SequenceEqual(b.smr.bones))
			{
				return false;
			}

			// A bucket becomes a single sub-mesh, so all of its parts must use one primitive
			// topology.
			if (a.smr.sharedMesh.GetTopology(a.subMeshId.subMeshIndex) != b.smr.sharedMesh.GetTopology(b.subMeshId.subMeshIndex))
			{
				return false;
			}

			// Unity Object equality is used, so only the very same material merges, not two
			// equal-looking copies.
			if (a.Material != b.Material)
			{
				return false;
			}

			return true;
		}

		private static GameObject MergeSubMeshes(GameObject gameObject, List<InnerMesh> meshes, List<List<InnerSubMesh>> subMeshBuckets)
		{
			// The new object takes the original's name, layer and parent. It replaces the
			// original, which is destroyed at the end.
			var go = new GameObject(gameObject.name)
			{
				layer = gameObject.layer
			};
			go.transform.parent = gameObject.transform.parent;

			var smr = go.AddComponent<SkinnedMeshRenderer>();
			// The bones of all renderers are combined; each (bone, bind pose) pair appears once,
			// and every mesh gets a map from its bone indices to the combined ones.
			var mergedBones = new List<Transform>();
			var mergedBindposes = new List<Matrix4x4>();
			var boneIndexMaps = new List<int[]>();
			foreach (var m in meshes)
			{
				var bones = m.smr.bones;
				var bindposes = m.Mesh.bindposes;
				var map = new int[bones.Length];
				for (var b = 0; b < bones.Length; b++)
				{
					var k = 0;
					// Looks for an existing entry with both the same bone and the same bind pose.
					// Example: mesh 0 has bones [A, B], and mesh 1 has [B, C] with an identical
					// bind pose for B. The merged list is then [A, B, C] and mesh 1's map is [1,
					// 2].
					while (k < mergedBones.Count && !(mergedBones[k] == bones[b] && mergedBindposes[k] == bindposes[b]))
					{
						k++;
					}
					if (k == mergedBones.Count)
					{
						mergedBones.Add(bones[b]);
						mergedBindposes.Add(bindposes[b]);
					}
					map[b] = k;
				}
				boneIndexMaps.Add(map);
			}
			smr.bones = mergedBones.ToArray();
			// Material k belongs to bucket k, which matches the sub-mesh index that each bucket's
			// triangles are written to below.
			smr.materials = subMeshBuckets.Select(subMeshes => subMeshes[0].Material).ToArray();

			var mesh = new Mesh
			{
				name = go.name + " (merged)",
				subMeshCount = subMeshBuckets.Count
			};
			mesh.bindposes = mergedBindposes.ToArray();
			smr.sharedMesh = mesh;

			var attrVertices = new List<Vector3>();
			var attrNormals = new List<Vector3>();
			var attrUvs = new List<Vector2>();
			var attrBoneWeights = new List<BoneWeight>();

			// (model元の頂点ID; マージ後の頂点ID) Dict
			var vertexIndexDict = new Dictionary<VertexId, int>();

			// Vertices are not deduplicated. Each source vertex is appended once, in mesh order,
			// and vertexIndexDict records where it landed for the blend-shape and triangle passes.
			for (var i = 0; i < meshes.Count; i++)
			{
				var src = meshes[i];

				var vertices = src.Mesh.vertices;
				var normals = src.Mesh.normals;
				var uvs = src.Mesh.uv;
				var bws = src.Mesh.boneWeights;

				for (var j = 0; j < vertices.Length; j++)
				{
					var vertexId = new VertexId(i, j);
					var index = attrVertices.Count;

					attrVertices.Add(vertices[j]);
					attrNormals.Add(normals[j]);
					attrUvs.Add(uvs[j]);
					// Bone indices are local to the source renderer's bone array, so they are
					// translated through that mesh's map into the merged array.
					var bw = bws[j];
					var boneMap = boneIndexMaps[i];
					bw.boneIndex0 = boneMap[bw.boneIndex0];
					bw.boneIndex1 = boneMap[bw.boneIndex1];
					bw.boneIndex2 = boneMap[bw.boneIndex2];
					bw.boneIndex3 = boneMap[bw.boneIndex3];
					attrBoneWeights.Add(bw);

					vertexIndexDict[vertexId] = index;
				}
			}

			// Meshes above 65535 vertices need 32-bit indices; the default 16-bit format cannot
			// address them.
			if (attrVertices.Count > 65535)
			{
				mesh.indexFormat = UnityEngine.Rendering.IndexFormat.UInt32;
			}
			mesh.SetVertices(attrVertices);
			mesh.SetNormals(attrNormals);
			mesh.SetUVs(0, attrUvs);
			mesh.boneWeights = attrBoneWeights.ToArray();

			var blendShapeNames = new List<string>();
			foreach (var src in meshes)
			{
				for (var blendShapeIndex = 0; blendShapeIndex < src.Mesh.blendShapeCount; blendShapeIndex++)
				{
					var name = src.Mesh.GetBlendShapeName(blendShapeIndex);
					blendShapeNames.Add(name);
				}
			}

			// A name shared by several meshes yields a single blend shape. Each mesh's
			// contribution fills its own vertex range.
			blendShapeNames = blendShapeNames.Distinct().ToList();
			foreach (var blendShapeName in blendShapeNames)
			{
				// The frame weight is taken from the first mesh that has this shape. The starting
				// value of 100 is used only if no mesh has it.
				var weight = 100.0f;
				var attrBsVertices = new Vector3[attrVertices.Count];
				var attrBsNormals = new Vector3[attrVertices.Count];
				var attrBsTangents = new Vector3[attrVertices.Count];

				var weightFound = false;
				foreach (var src in meshes)
				{
					for (var blendShapeIndex = 0; blendShapeIndex < src.Mesh.blendShapeCount; blendShapeIndex++)
					{
						if (src.Mesh.GetBlendShapeName(blendShapeIndex) == blendShapeName)
						{
							// Only single-frame blend shapes are supported; any other frame count
							// throws and stops the merge.
							if (src.Mesh.GetBlendShapeFrameCount(blendShapeIndex) != 1)
							{
								throw new System.InvalidOperationException("BlendShapeFrameCount is not 1");
							}
							weight = src.Mesh.GetBlendShapeFrameWeight(blendShapeIndex, 0);
							weightFound = true;
							break;
						}
					}

					if (weightFound)
					{
						break;
					}
				}

				// Deltas are copied into the vertex ranges of the meshes that have this shape.
				// Vertices of meshes without it keep zero deltas, so those meshes stay still.
				for (var i = 0; i < meshes.Count; i++)
				{
					var src = meshes[i];

					for (var blendShapeIndex = 0; blendShapeIndex < src.Mesh.blendShapeCount; blendShapeIndex++)
					{
						if (src.Mesh.GetBlendShapeName(blendShapeIndex) != blendShapeName)
						{
							continue;
						}

						if (src.Mesh.GetBlendShapeFrameCount(blendShapeIndex) != 1)
						{
							throw new System.InvalidOperationException("BlendShapeFrameCount is not 1");
						}

						var bsVertices = new Vector3[src.Mesh.vertexCount];
						var bsNormals = new Vector3[src.Mesh.vertexCount];
						var bsTangents = new Vector3[src.Mesh.vertexCount];
						src.Mesh.GetBlendShapeFrameVertices(blendShapeIndex, 0, bsVertices, bsNormals, bsTangents);

						for (var j = 0; j < src.Mesh.vertexCount; j++)
						{
							var vertexId = new VertexId(i, j);
							var index = vertexIndexDict[vertexId];

							attrBsVertices[index] = bsVertices[j];
							attrBsNormals[index] = bsNormals[j];
							attrBsTangents[index] = bsTangents[j];
						}
					}
				}

				mesh.AddBlendShapeFrame(blendShapeName, weight, attrBsVertices, attrBsNormals, attrBsTangents);
			}

			// Bucket i becomes sub-mesh i. The triangle indices of all its parts are concatenated
			// after being mapped from (mesh, local vertex) to merged vertex indices.
			for (var i = 0; i < subMeshBuckets.Count; i++)
			{
				var subMeshIds = new List<int>();

				foreach (var subMesh in subMeshBuckets[i])
				{
					foreach (var vertexIndex in meshes[subMesh.subMeshId.meshIndex].Mesh.GetTriangles(subMesh.subMeshId.subMeshIndex))
					{
						var vertexId = new VertexId(subMesh.subMeshId.meshIndex, vertexIndex);
						subMeshIds.Add(vertexIndexDict[vertexId]);
					}
				}

				mesh.SetTriangles(subMeshIds, i);
			}

			// Object.Destroy takes effect later in the frame, not immediately.
			Object.Destroy(gameObject);

			return go;
		}

		/// <summary>
		/// Wraps one source renderer; Mesh always reads its current sharedMesh.
		/// </summary>
		public sealed class InnerMesh
		{
			public readonly SkinnedMeshRenderer smr;
			public Mesh Mesh => smr.sharedMesh;

			public InnerMesh(SkinnedMeshRenderer smr)
			{
				this.smr = smr;
			}
		}

		/// <summary>
		/// Locates one material slot: the renderer's position in the merge list and the sub-mesh
		/// index within its mesh.
		/// </summary>
		public struct SubMeshId
		{
			public readonly int meshIndex;
			public readonly int subMeshIndex;

			public SubMeshId(int meshIndex, int subMeshIndex)
			{
				this.meshIndex = meshIndex;
				this.subMeshIndex = subMeshIndex;
			}
		}

		/// <summary>
		/// Dictionary key for a source vertex, compared by both indices.
		/// </summary>
		public struct VertexId : System.IEquatable<VertexId>
		{
			public readonly int meshIndex;
			public readonly int vertexIndex;

			public VertexId(int meshIndex, int vertexIndex)
			{
				this.meshIndex = meshIndex;
				this.vertexIndex = vertexIndex;
			}

			public bool Equals(VertexId other)
			{
				return meshIndex == other.meshIndex && vertexIndex == other.vertexIndex;
			}

			public override bool Equals(object obj)
			{
				if (!(obj is VertexId))
				{
					return false;
				}

				return Equals((VertexId)obj);
			}

			public override int GetHashCode()
			{
				// XOR of the two indices, so for example (1, 2) and (2, 1) hash alike but are
				// still told apart by Equals.
				return meshIndex.GetHashCode() ^ vertexIndex.GetHashCode();
			}
		}

		/// <summary>
		/// One material slot of a renderer. Material reads the shared material at that slot every
		/// time it is used.
		/// </summary>
		public sealed class InnerSubMesh
		{
			public readonly SkinnedMeshRenderer smr;
			public readonly SubMeshId subMeshId;
			public Material Material => smr.sharedMaterials[subMeshId.subMeshIndex];

			public InnerSubMesh(SkinnedMeshRenderer smr, int meshIndex, int subMeshIndex)
			{
				this.smr = smr;
				this.subMeshId = new SubMeshId(meshIndex, subMeshIndex);
			}
		}
	}
}
