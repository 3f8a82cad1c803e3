/*
 * Builds a fringe mesh. For each addition mesh welded against a source mesh, it keeps only the
 * triangles that touch the source seam without lying wholly on it, and gathers their vertices,
 * skinning and blend shape deltas into one new mesh. Fringe first runs
 * CollectFringeFacesAndVertices for every addition mesh in turn, which fills one shared list of
 * picked vertices and one face index list. The Collect steps then read that list in the same
 * order, so a vertex's position in the list is its fringe vertex index. RenderResultIntoSingleMesh
 * joins a source mesh and its fringe into one colored, root-skinned mesh.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;

namespace CyveZo.Common.Algorithm
{
	internal static class MeshFringingUtil
	{
		/// <summary>
		/// Bone weights at or below this value count as absent when fringe skinning is rebuilt, and
		/// the weights left over are renormalized.
		/// </summary>
		public const float skinWeightEpsilon = 0.0001f;
		
		/// <summary>
		/// Places originalMesh's vertices first and fringe vertices after them. Fringe indices are
		/// therefore shifted by the original vertex count, while junction indices are used
		/// unchanged and must index originalMesh.Vertices. Example: with 100 original vertices,
		/// {isFringe=true, index=3} becomes 103.
		/// </summary>
		public static ResolvedMesh RenderResultIntoSingleMesh(ResolvedMesh originalMesh, MeshFringe<ResolvedMesh, ResolvedBoneId> meshFringe)
		{
			var originalMeshVertexCount = originalMesh.Vertices.Length;
			var fringeMeshVertexCount = meshFringe.Vertices.Length;
			
			// Original vertices are colored white and fringe vertices red. Every vertex is bound
			// with full weight to bone 0, the single Root bone with an identity bindpose, so the
			// result does not follow the source skeleton.
			var mesh = new ResolvedMesh
			{
				Vertices = originalMesh.Vertices.Concat(meshFringe.Vertices).ToArray(),
				Normals = new Vector3[originalMeshVertexCount + fringeMeshVertexCount],
				Tangents = new Vector4[]{ },
				Colors = originalMesh.Vertices.Select(_ => Color.white).Concat(meshFringe.Vertices.Select(_ => Color.red)).ToArray(),
				UV = new Vector2[]{ },
				UV2 = new Vector2[]{ },
				UV3 = new Vector2[]{ },
				UV4 = new Vector2[]{ },
				UV5 = new Vector2[]{ },
				UV6 = new Vector2[]{ },
				UV7 = new Vector2[]{ },
				UV8 = new Vector2[]{ },
				
				BoneWeights = originalMesh.Vertices.Select(_ => new BoneWeight { weight0 = 1.0f }).Concat(meshFringe.Vertices.Select(_ => new BoneWeight { weight0 = 1.0f })).ToArray(), // 全てルートに固着させる
				
				BlendShapes = new BlendShape[]{ },
				
				Submeshes = new[] { new Submesh
				{
					// Indices of every source submesh go into this one triangle submesh, ahead of
					// the fringe indices.
					SubmeshKey = "RenderedFringeMesh",
					MeshTopology = MeshTopology.Triangles,
					Indices = originalMesh.Submeshes.SelectMany(submesh => submesh.Indices).Concat(meshFringe.Indices.Select(fringeIndex => fringeIndex.index + (fringeIndex.isFringe ? originalMeshVertexCount : 0))).ToArray()
				}},
				
				BoneNames = new[] { new ResolvedBoneId("Root") },
				Bindposes = new[] { Matrix4x4.identity },
			};
			
			// Called only after Vertices and the combined Indices are set; the Normals array above
			// is allocated but not filled by this method.
			mesh.RecalculateBounds();
			mesh.RecalculateNormals();
			
			return mesh;
		}
		
		/// <summary>
		/// 溶接された表面メッシュの集合から、重複面を除外したフリンジメッシュを生成する。
		/// </summary>
		public static Result<DerivedMesh, BoneId> Fringe<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId> sourceWeldResult, MeshWeldUtil.Result<DerivedMesh, BoneId>[] additionWeldResults) 
			where DerivedMesh : Mesh<BoneId>
		{
			// Shared by all addition meshes: three entries per kept triangle, in addition-mesh
			// order.
			var fringeFaceIndices = new List<MeshFringeVertexIndex>();
			// Position in this list is the fringe vertex index, and the three Collect calls below
			// all read it in that order, so it must be complete before they run.
			var mergedVertexIds = new List<MergedAdditionMeshVertexId>();
			
			for (var additionMeshIndex = 0; additionMeshIndex < additionWeldResults.Length; ++additionMeshIndex)
			{
				var additionWeldResult = additionWeldResults[additionMeshIndex];
				
				CollectFringeFacesAndVertices(sourceWeldResult, additionMeshIndex, additionWeldResult, fringeFaceIndices, mergedVertexIds);
			}
			
			CollectVertices(additionWeldResults, mergedVertexIds, out var mergedVertices);
			CollectSkinningInfos(additionWeldResults, mergedVertexIds, out var mergedBoneNames, out var mergedBindposes, out var mergedBoneWeights);
			// Blend shapes follow the source mesh's list, so only keys the source has appear in
			// the fringe.
			CollectBlendShapes(sourceWeldResult, additionWeldResults, mergedVertexIds, out var mergedBlendShapes);
			
			var fringeMesh = new MeshFringe<DerivedMesh, BoneId>
			{
				Vertices = mergedVertices,
				BoneWeights = mergedBoneWeights,
				
				BlendShapes = mergedBlendShapes,
				
				Indices = fringeFaceIndices.ToArray(),
				
				BoneNames = mergedBoneNames.ToArray(),
				Bindposes = mergedBindposes.ToArray(),
			};
			
			return new Result<DerivedMesh, BoneId>
			{
				WeldedMesh = sourceWeldResult,
				
				MeshFringe = fringeMesh,
			};
		}
		
		/// <summary>
		/// A junction is an addition vertex that can weld to a source vertex. Faces with no
		/// junction corner are away from the seam, and faces with three lie on it; both are
		/// dropped. Mixed faces are kept: each junction corner points at its source vertex, and
		/// each other corner points at a fringe vertex. Example: A is a junction to source 12 and B
		/// and C are not; the face becomes {false,12}, {true,n}, {true,n+1}, where n is the next
		/// free fringe index.
		/// </summary>
		static void CollectFringeFacesAndVertices<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId> sourceWeldResult, int additionMeshIndex, MeshWeldUtil.Result<DerivedMesh, BoneId> additionWeldResult, List<MeshFringeVertexIndex> fringeFaceIndices, List<MergedAdditionMeshVertexId> mergedVertexIds) 
			where DerivedMesh : Mesh<BoneId>
		{
			var junctionVertices = CollectJunctionVertices(sourceWeldResult, additionWeldResult);
			
			// NOTE: 重複面が存在した場合に同じ頂点を複数作成しないように、フリンジとし採用した頂点をキャッシュしておく。
			var fringeVertexIndexMap = new Dictionary<int, int>();
			
			foreach (var submesh in additionWeldResult.originalMesh.Submeshes)
			{
				var indices = submesh.Indices;
				// Trailing indices past a multiple of three are ignored.
				var triangleCount = submesh.Indices.Length / 3;
				
				for (var faceIndex = 0; faceIndex < triangleCount; ++faceIndex)
				{
					// Corners are mapped through weldingTable before any lookup, so junction and
					// cache keys are welded indices, not raw submesh indices.
					int vertexIndex0 = additionWeldResult.weldingTable[indices[faceIndex * 3 + 0]];
					int vertexIndex1 = additionWeldResult.weldingTable[indices[faceIndex * 3 + 1]];
					int vertexIndex2 = additionWeldResult.weldingTable[indices[faceIndex * 3 + 2]];
					
					bool isVertex0Junction = junctionVertices.ContainsKey(vertexIndex0);
					bool isVertex1Junction = junctionVertices.ContainsKey(vertexIndex1);
					bool isVertex2Junction = junctionVertices.ContainsKey(vertexIndex2);
					
					bool hasJunction = isVertex0Junction || isVertex1Junction || isVertex2Junction;
					bool substantiallyAnother = !(isVertex0Junction && isVertex1Junction && isVertex2Junction);
					
					if (hasJunction && substantiallyAnother)
					{
						// MEMO: 1つでも接合部であり、かつすべてが接合部というわけではなかった場合、物理的に背面に置いた重複面であると判断する。
						
						// NOTE: 重複面用に生成した頂点はまだ生成されていない（フリンジとして残せる確定ができていない）ので、この場で生成しておく。
						if (!isVertex0Junction && !fringeVertexIndexMap.ContainsKey(vertexIndex0))
						{
							// The cache is per addition mesh, so a vertex used by several kept
							// faces of this mesh is added once. The index comes from the shared
							// list, so numbering keeps growing across addition meshes.
							var vertexIndex = mergedVertexIds.Count;
							
							mergedVertexIds.Add(new MergedAdditionMeshVertexId {
								additionMeshIndex = additionMeshIndex,
								vertexIndex = vertexIndex0
							});
							
							fringeVertexIndexMap[vertexIndex0] = vertexIndex;
						}
						
						if (!isVertex1Junction && !fringeVertexIndexMap.ContainsKey(vertexIndex1))
						{
							var vertexIndex = mergedVertexIds.Count;
							
							mergedVertexIds.Add(new MergedAdditionMeshVertexId {
								additionMeshIndex = additionMeshIndex,
								vertexIndex = vertexIndex1
							});
							
							fringeVertexIndexMap[vertexIndex1] = vertexIndex;
						}
						
						if (!isVertex2Junction && !fringeVertexIndexMap.ContainsKey(vertexIndex2))
						{
							var vertexIndex = mergedVertexIds.Count;
							
							mergedVertexIds.Add(new MergedAdditionMeshVertexId {
								additionMeshIndex = additionMeshIndex,
								vertexIndex = vertexIndex2
							});
							
							fringeVertexIndexMap[vertexIndex2] = vertexIndex;
						}
						
						// Corners are emitted in their original 0,1,2 order, so the kept triangle
						// keeps its winding.
						if (isVertex0Junction)
						{
							fringeFaceIndices.Add(new MeshFringeVertexIndex {
								isFringe = false,
								index = junctionVertices[vertexIndex0]
							});
						}
						else
						{
							fringeFaceIndices.Add(new MeshFringeVertexIndex {
								isFringe = true,
								index = fringeVertexIndexMap[vertexIndex0],
							});
						}
						
						if (isVertex1Junction)
						{
							fringeFaceIndices.Add(new MeshFringeVertexIndex {
								isFringe = false,
								index = junctionVertices[vertexIndex1]
							});
						}
						else
						{
							fringeFaceIndices.Add(new MeshFringeVertexIndex {
								isFringe = true,
								index = fringeVertexIndexMap[vertexIndex1],
							});
						}
						
						if (isVertex2Junction)
						{
							fringeFaceIndices.Add(new MeshFringeVertexIndex {
								isFringe = false,
								index = junctionVertices[vertexIndex2]
							});
						}
						else
						{
							fringeFaceIndices.Add(new MeshFringeVertexIndex {
								isFringe = true,
								index = fringeVertexIndexMap[vertexIndex2],
							});
						}
					}
				}
			}
		}
		
		/// <summary>
		/// 溶接された表面メッシュの集合（参照して溶接された表面メッシュ <paramref name="sourceWeldResult"/> と、被参照の溶接表面メッシュ集合 <paramref name="additionWeldResult"/>）から、
		/// フリンジメッシュの生成時に削除する頂点の集合を収集する
		/// </summary>
		static Dictionary<int, int> CollectJunctionVertices<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId> sourceWeldResult, MeshWeldUtil.Result<DerivedMesh, BoneId> additionWeldResult) 
			where DerivedMesh : Mesh<BoneId>
		{
			
			// Maps an addition vertex index to a source remaining vertex it can weld with. Each
			// source vertex takes only the first weldable candidate in the nearby buckets. If
			// several source vertices weld to the same addition vertex, the last one visited
			// overwrites the others. Addition vertices with no partner get no key.
			var junctionVertices = new Dictionary<int, int>();
			
			var sourceOriginalVertexPositions = sourceWeldResult.originalMesh.Vertices;
			var sourceOriginalVertexNormals = sourceWeldResult.originalMesh.Normals;
			
			var additionOriginalVertexPositions = additionWeldResult.originalMesh.Vertices;
			var additionOriginalVertexNormals = additionWeldResult.originalMesh.Normals;
			
			// Only vertices left remaining by the source weld are tried, so junction values always
			// index those vertices of the source original mesh.
			foreach (var remainingVertexIndex in sourceWeldResult.remainingVertices)
			{
				var sourceOriginalVertexPosition = sourceOriginalVertexPositions[remainingVertexIndex];
				var sourceOriginalVertexNormal = sourceOriginalVertexNormals[remainingVertexIndex];
				
				// NOTE: 溶接時に場所で絞り込みをかけているので、同じ座標かその8近傍のバケツにしか、有効な接合部解析対象は持ち得ない。
				foreach (var additionOriginalVertexIndex in additionWeldResult.bucketCollection.GetBucketWithPositionWith8Neighbor(sourceOriginalVertexPosition))
				{
					var additionOriginalVertexPosition = additionOriginalVertexPositions[additionOriginalVertexIndex];
					var additionOriginalVertexNormal = additionOriginalVertexNormals[additionOriginalVertexIndex];
					
					if (MeshWeldUtil.IsWeldable(ref sourceOriginalVertexPosition, ref sourceOriginalVertexNormal, ref additionOriginalVertexPosition, ref additionOriginalVertexNormal))
					{
						junctionVertices[additionOriginalVertexIndex] = remainingVertexIndex;
						break;
					}
				}
			}
			
			return junctionVertices;
		}
		
		/// <summary>
		/// Copies each picked vertex's position from its own addition mesh's original vertices, in
		/// list order.
		/// </summary>
		static void CollectVertices<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId>[] additionWeldResults, List<MergedAdditionMeshVertexId> mergedAdditionMeshVertexIds, out Vector3[] mergedVertices) 
			where DerivedMesh : Mesh<BoneId>
		{
			mergedVertices = new Vector3[mergedAdditionMeshVertexIds.Count];
			
			for (var aggregatedVertexIndex = 0; aggregatedVertexIndex < mergedAdditionMeshVertexIds.Count; ++aggregatedVertexIndex)
			{
				var aggregatedVertexId = mergedAdditionMeshVertexIds[aggregatedVertexIndex];
				
				var additionMesh = additionWeldResults[aggregatedVertexId.additionMeshIndex].originalMesh;
				
				mergedVertices[aggregatedVertexIndex] = additionMesh.Vertices[aggregatedVertexId.vertexIndex];
			}
		}
		
		/// <summary>
		/// Rebuilds skinning against one merged bone list keyed by bone name. A bone is appended
		/// the first time a kept weight refers to it, and its bindpose comes from that first mesh.
		/// Later meshes with the same name reuse the slot, and their bindposes are never read.
		/// </summary>
		static void CollectSkinningInfos<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId>[] additionWeldResults, List<MergedAdditionMeshVertexId> mergedAdditionMeshVertexIds, out List<BoneId> mergedBoneNames, out List<Matrix4x4> mergedBindposes, out BoneWeight[] mergedBoneWeights) 
			where DerivedMesh : Mesh<BoneId>
		{
			mergedBoneNames = new List<BoneId>();
			mergedBindposes = new List<Matrix4x4>();
			
			mergedBoneWeights = new BoneWeight[mergedAdditionMeshVertexIds.Count];
			
			var aggregatedBoneIndexByName = new Dictionary<BoneId, int>();
			
			for (var aggregatedVertexIndex = 0; aggregatedVertexIndex < mergedAdditionMeshVertexIds.Count; ++aggregatedVertexIndex)
			{
				var aggregatedVertexId = mergedAdditionMeshVertexIds[aggregatedVertexIndex];
				
				var additionMesh = additionWeldResults[aggregatedVertexId.additionMeshIndex].originalMesh;
				
				var originalSkinningBoneNames = additionMesh.BoneNames;
				var originalSkinningBindposes = additionMesh.Bindposes;
				
				var boneWeight = additionMesh.BoneWeights[aggregatedVertexId.vertexIndex];
				
				int boneIndex0;
				int boneIndex1;
				int boneIndex2;
				int boneIndex3;
				
				float weight0;
				float weight1;
				float weight2;
				float weight3;
				
				// A dropped weight becomes index 0 and weight 0, so its bone is never added to the
				// merged list.
				if (boneWeight.weight0 > MeshFringingUtil.skinWeightEpsilon)
				{
					var originalBoneIndex0 = boneWeight.boneIndex0;
					var originalBoneName0 = originalSkinningBoneNames[originalBoneIndex0];
					
					if (!aggregatedBoneIndexByName.ContainsKey(originalBoneName0))
					{
						var mergedBoneIndex = mergedBoneNames.Count;
						
						mergedBoneNames.Add(originalBoneName0);
						mergedBindposes.Add(originalSkinningBindposes[originalBoneIndex0]);
						
						aggregatedBoneIndexByName.Add(originalBoneName0, mergedBoneIndex);
					}
					
					boneIndex0 = aggregatedBoneIndexByName[originalBoneName0];
					weight0 = boneWeight.weight0;
				}
				else
				{
					boneIndex0 = 0;
					weight0 = 0;
				}
				
				if (boneWeight.weight1 > MeshFringingUtil.skinWeightEpsilon)
				{
					var originalBoneIndex1 = boneWeight.boneIndex1;
					var originalBoneName1 = originalSkinningBoneNames[originalBoneIndex1];
					
					if (!aggregatedBoneIndexByName.ContainsKey(originalBoneName1))
					{
						var mergedBoneIndex = mergedBoneNames.Count;
						
						mergedBoneNames.Add(originalBoneName1);
						mergedBindposes.Add(originalSkinningBindposes[originalBoneIndex1]);
						
						aggregatedBoneIndexByName.Add(originalBoneName1, mergedBoneIndex);
					}
					
					boneIndex1 = aggregatedBoneIndexByName[originalBoneName1];
					weight1 = boneWeight.weight1;
				}
				else
				{
					boneIndex1 = 0;
					weight1 = 0;
				}
				
				if (boneWeight.weight2 > MeshFringingUtil.skinWeightEpsilon)
				{
					var originalBoneIndex2 = boneWeight.boneIndex2;
					var originalBoneName2 = originalSkinningBoneNames[originalBoneIndex2];
					
					if (!aggregatedBoneIndexByName.ContainsKey(originalBoneName2))
					{
						var mergedBoneIndex = mergedBoneNames.Count;
						
						mergedBoneNames.Add(originalBoneName2);
						mergedBindposes.Add(originalSkinningBindposes[originalBoneIndex2]);
						
						aggregatedBoneIndexByName.Add(originalBoneName2, mergedBoneIndex);
					}
					
					boneIndex2 = aggregatedBoneIndexByName[originalBoneName2];
					weight2 = boneWeight.weight2;
				}
				else
				{
					boneIndex2 = 0;
					weight2 = 0;
				}
				
				if (boneWeight.weight3 > MeshFringingUtil.skinWeightEpsilon)
				{
					var originalBoneIndex3 = boneWeight.boneIndex3;
					var originalBoneName3 = originalSkinningBoneNames[originalBoneIndex3];
					
					if (!aggregatedBoneIndexByName.ContainsKey(originalBoneName3))
					{
						var mergedBoneIndex = mergedBoneNames.Count;
						
						mergedBoneNames.Add(originalBoneName3);
						mergedBindposes.Add(originalSkinningBindposes[originalBoneIndex3]);
						
						aggregatedBoneIndexByName.Add(originalBoneName3, mergedBoneIndex);
					}
					
					boneIndex3 = aggregatedBoneIndexByName[originalBoneName3];
					weight3 = boneWeight.weight3;
				}
				else
				{
					boneIndex3 = 0;
					weight3 = 0;
				}
				
				// Renormalizes the kept weights to sum to 1. Example: 0.5, 0.3, 0.00005 and 0 keep
				// the first two, sum 0.8, factor 1.25, giving 0.625 and 0.375. If all weights were
				// dropped, Max with float.Epsilon avoids dividing by zero and every weight stays
				// 0.
				var weightSum = weight0 + weight1 + weight2 + weight3;
				var weightFactor = 1.0f / Mathf.Max(float.Epsilon, weightSum);
				
				mergedBoneWeights[aggregatedVertexIndex] = new BoneWeight
				{
					boneIndex0 = boneIndex0,
					boneIndex1 = boneIndex1,
					boneIndex2 = boneIndex2,
					boneIndex3 = boneIndex3,
					
					weight0 = weight0 * weightFactor,
					weight1 = weight1 * weightFactor,
					weight2 = weight2 * weightFactor,
					weight3 = weight3 * weightFactor,
				};
			}
		}
		
		static void CollectBlendShapes<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId> sourceWeldResult, MeshWeldUtil.Result<DerivedMesh, BoneId>[] additionWeldResults, List<MergedAdditionMeshVertexId> mergedAdditionMeshVertexIds, out BlendShape[] mergedBlendShapes) 
			where DerivedMesh : Mesh<BoneId>
		{
			
			mergedBlendShapes = sourceWeldResult.originalMesh.BlendShapes.Select(
				(blendShape) => ConvertBlendShape(additionWeldResults, blendShape, mergedAdditionMeshVertexIds)
			).ToArray();
		}
		
		/// <summary>
		/// Keeps the key names and swaps each frame's deltas for ones sized to the fringe vertex
		/// count.
		/// </summary>
		static BlendShape ConvertBlendShape<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId>[] additionWeldResults, BlendShape blendShape, List<MergedAdditionMeshVertexId> mergedAdditionMeshVertexIds) 
			where DerivedMesh : Mesh<BoneId>
		{
			
			return new BlendShape
			{
				CompatKey = blendShape.CompatKey,
				PhysicalKey = blendShape.PhysicalKey,
				Frames = blendShape.Frames.Select(
					(blendShapeFrame) => ConvertBlendShapeFrame(additionWeldResults, blendShape.CompatKey, blendShapeFrame, mergedAdditionMeshVertexIds)
				).ToArray()
			};
		}
		
		/// <summary>
		/// For each addition mesh, finds the first blend shape with the same CompatKey and, within
		/// it, the first frame whose weight approximately matches. The lookup array is indexed by
		/// addition mesh index. An entry is null when that mesh has no blend shapes, no such key or
		/// no matching frame, and that mesh's vertices keep a zero delta.
		/// </summary>
		static BlendShapeFrame ConvertBlendShapeFrame<DerivedMesh, BoneId>(MeshWeldUtil.Result<DerivedMesh, BoneId>[] additionWeldResults, string compatKey, BlendShapeFrame blendShapeFrame, List<MergedAdditionMeshVertexId> mergedAdditionMeshVertexIds) 
			where DerivedMesh : Mesh<BoneId>
		{
			
			var mergedDeltaVertices = new Vector3[mergedAdditionMeshVertexIds.Count];
			
			var additionBlendShapeFrames = additionWeldResults
				// ブレンドシェープの圧縮が済んでいる場合でも基準を読みに行けるようにしています
				.Select(additionWeldResults => additionWeldResults.originalMesh.BlendShapes?.Where(blendShape => blendShape.CompatKey == compatKey).FirstOrDefault())
				.Select(additionBlendShape => additionBlendShape?.Frames?.Where(additionBlendShapeFrame => Mathf.Approximately(additionBlendShapeFrame.Weight, blendShapeFrame.Weight)).FirstOrDefault())
				.ToArray();
			
			for (var mergedVertexIndex = 0; mergedVertexIndex < mergedAdditionMeshVertexIds.Count; ++mergedVertexIndex)
			{
				var aggregatedVertexId = mergedAdditionMeshVertexIds[mergedVertexIndex];
				var additionBlendShapeFrame = additionBlendShapeFrames[aggregatedVertexId.additionMeshIndex]; // 生成したマージ済みメッシュは原本メッシュからの由来を辿る術がないので、配列で束ねて参照するしかない
				
				if (additionBlendShapeFrame != null) // NOTE: 参照メッシュが添えていないブレンドシェープの欠損キーフレームは、単純な欠損として扱う。（デフォルトメッシュから補間して解決する）
				{
					// Read by the vertex's index in its addition mesh, so that frame's
					// DeltaVertices must cover that mesh's vertices.
					mergedDeltaVertices[mergedVertexIndex] = additionBlendShapeFrame.DeltaVertices[aggregatedVertexId.vertexIndex];
				}
			}
			
			return new BlendShapeFrame
			{
				Weight = blendShapeFrame.Weight,
				
				DeltaVertices = mergedDeltaVertices,
			};
		}
		
		/// <summary>
		/// Names one fringe vertex by the addition mesh it came from and its welded vertex index in
		/// that mesh's original mesh.
		/// </summary>
		private struct MergedAdditionMeshVertexId
		{
			public int additionMeshIndex;
			public int vertexIndex;
		}
		
		/// <summary>
		/// Pairs the unchanged source weld result with the fringe built from it.
		/// </summary>
		internal struct Result<DerivedMesh, BoneId> where DerivedMesh : Mesh<BoneId>
		{
			public MeshWeldUtil.Result<DerivedMesh, BoneId> WeldedMesh { get; set; }
			public MeshFringe<DerivedMesh, BoneId> MeshFringe { get; set; }
		}
	}
}
