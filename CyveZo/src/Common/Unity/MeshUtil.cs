/*
 * Copies an `UnresolvedMesh` into an existing Unity `Mesh`. It clears the mesh and then assigns
 * the vertex attributes, blend shapes, submeshes, bind poses and bounds in that order.
 */
using UnityEngine;

namespace CyveZo.Common.Unity
{
	public static class MeshUtil
	{
		public static void SetVRoidToUnity(
			Mesh unityMesh,
			Types.UnresolvedMesh vroidMesh
		)
		{
			// Clearing first drops the old vertex and index data, so assigning a vertex array of a
			// different length does not clash with stale triangles. Passing `false` to
			// `UploadMeshData` keeps the mesh readable for the assignments that follow.
			unityMesh.Clear();
			unityMesh.UploadMeshData(false);

			unityMesh.vertices = vroidMesh.Vertices;
			unityMesh.normals = vroidMesh.Normals;
			unityMesh.tangents = vroidMesh.Tangents;
			// Setting colors to null drops any vertex colors left from earlier content.
			unityMesh.colors = null;
			unityMesh.uv = vroidMesh.UV;
			unityMesh.uv2 = vroidMesh.UV2;
			unityMesh.uv3 = vroidMesh.UV3;
			unityMesh.uv4 = vroidMesh.UV4;
			unityMesh.uv5 = vroidMesh.UV5;
			unityMesh.uv6 = vroidMesh.UV6;
			unityMesh.uv7 = vroidMesh.UV7;
			unityMesh.uv8 = vroidMesh.UV8;
			unityMesh.boneWeights = vroidMesh.BoneWeights;

			// Blend shapes are built only after vertices are assigned, because Unity checks each
			// frame's delta arrays against the vertex count.
			BuildBlendShapes(unityMesh, vroidMesh.BlendShapes);

			Types.MeshSubmeshConversionUtil.SetSubmeshesToUnity(unityMesh, vroidMesh.Submeshes);

			unityMesh.bindposes = vroidMesh.Bindposes;
			// Bounds are assigned after the submeshes, so the stored bounds replace any that were
			// computed while the mesh was being filled.
			unityMesh.bounds = vroidMesh.Bounds;

			// Mesh needs to be uploaded by calling Mesh.UploadMeshData()
			// or by sending off the mesh for render.
			// Otherwise, BlendShape names won't become available.
		}

		private static void BuildBlendShapes(Mesh mesh, Types.BlendShape[] blendShapes)
		{
			mesh.ClearBlendShapes();

			foreach (var blendShape in blendShapes)
			{
				// Each shape is registered with Unity under its `PhysicalKey`.
				var compatKey = blendShape.PhysicalKey;

				// Frames are added in array order, and Unity expects each shape's frame weights to
				// increase, so the order of `Frames` matters.
				foreach (var frame in blendShape.Frames)
				{
					var frameWeight = frame.Weight;
					var deltaVertices = frame.DeltaVertices;
					var deltaNormals = frame.DeltaNormals;
					var deltaTangents = frame.DeltaTangents;

					mesh.AddBlendShapeFrame(
						compatKey,
						frameWeight,
						deltaVertices,
						deltaNormals,
						deltaTangents);
				}
			}
		}
	}
}
