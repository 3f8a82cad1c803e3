/*
 * Combines several meshes into one by appending their vertices, normals, UVs and bone weights in
 * input order. Each mesh's triangle indices are shifted by the vertex count of the meshes before
 * it. The result has a single triangle submesh, no blend shapes, and the first mesh's bones and
 * bindposes.
 */
using System;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
	public static class MeshMergingUtil
	{
		public static DerivedMesh Merge<DerivedMesh, BoneId>(System.Collections.Generic.IEnumerable<DerivedMesh> meshes, bool allSubmeshes) 
			where DerivedMesh : Mesh<BoneId>, new()
		{
			
			var meshesArray = meshes.ToArray();
			
			if (meshesArray.Length == 0)
			{
				// An empty input gives default, which is null for a reference mesh type; a single
				// input is returned as the same instance.
				return default(DerivedMesh);
			}
			else if (meshesArray.Length == 1)
			{
				return meshesArray[0];
			}
			else
			{
				var firstMesh = meshesArray[0];
				
				var newMesh = new DerivedMesh();
				
				newMesh.Vertices = ConcatAttributes(meshesArray.Select(mesh => mesh.Vertices).ToArray());
				newMesh.Normals = ConcatAttributes(meshesArray.Select(mesh => mesh.Normals).ToArray());
				
				newMesh.UV = ConcatAttributes(meshesArray.Select(mesh => mesh.UV).ToArray());
				newMesh.BoneWeights = ConcatAttributes(meshesArray.Select(mesh => mesh.BoneWeights).ToArray());
				
				var newSubmesh = new Submesh
				{
					Indices = ConcatIndices(
						meshesArray.Select(mesh => mesh.Vertices).ToArray(),
						meshesArray.Select(mesh => {
							if (!allSubmeshes)
							{
								// Without allSubmeshes only the first submesh is used; First
								// throws if a mesh has no submeshes.
								return mesh.Submeshes.First().Indices;
							}
							else
							{
								return mesh.Submeshes.SelectMany(submesh => submesh.Indices).ToArray();
							}
						}).ToArray()
					),
					
					MeshTopology = MeshTopology.Triangles,
				};
				
				newMesh.BlendShapes = new BlendShape[] { };
				newMesh.Submeshes = new[] { newSubmesh };
				
				// Bone weights are concatenated without remapping, so every mesh's bone indices
				// are read against the first mesh's bone list.
				newMesh.BoneNames = firstMesh.BoneNames;
				newMesh.Bindposes = firstMesh.Bindposes;
				
				newMesh.RecalculateBounds();
				
				return newMesh;
			}
		}
		
		static T[] ConcatAttributes<T>(T[][] attributeArrays)
		{
			var totalLength = 0;
			
			foreach (var attributeArray in attributeArrays)
			{
				totalLength += attributeArray.Length;
			}
			
			var concatedAttributeArray = new T[totalLength];
			
			{
				var overallIndex = 0;
				
				foreach (var attributeArray in attributeArrays)
				{
					for (var index = 0; index < attributeArray.Length; ++index)
					{
						concatedAttributeArray[overallIndex] = attributeArray[index];
						++overallIndex;
					}
				}
				
				return concatedAttributeArray;
			}
		}
		
		/// <summary>
		/// Example: for meshes with 4 and 3 vertices, the second mesh's index 0 becomes 4 and index
		/// 2 becomes 6. The attribute arrays only supply vertex counts, and their count must match
		/// the index arrays or an ArgumentException is thrown.
		/// </summary>
		static int[] ConcatIndices<T>(T[][] attributeArrays, int[][] indexArrays)
		{
			if (attributeArrays.Length != indexArrays.Length)
			{
				throw new System.ArgumentException("attributeArrays.Length != indexArrays.Length");
			}
			
			var totalLength = 0;
			
			foreach (var indexArray in indexArrays)
			{
				totalLength += indexArray.Length;
			}
			
			var concatedIndexArray = new int[totalLength];
			
			{
				var overallAttributeIndex = 0;
				var overallIndex = 0;
				
				for (var concatenatingIndex = 0; concatenatingIndex < attributeArrays.Length; ++concatenatingIndex)
				{
					var attributeArray = attributeArrays[concatenatingIndex];
					var indexArray = indexArrays[concatenatingIndex];
					
					for (var index = 0; index < indexArray.Length; ++index)
					{
						concatedIndexArray[overallIndex] = indexArray[index] + overallAttributeIndex;
						++overallIndex;
					}
					
					overallAttributeIndex += attributeArray.Length;
				}
				
				return concatedIndexArray;
			}
		}
	}
}
