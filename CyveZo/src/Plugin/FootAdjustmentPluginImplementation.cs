/*
 * Grounds a skeleton against its meshes. Update takes a collection of resolved mesh ids and a
 * skeleton and deep-copies the skeleton. It then lowers the J_Bip_C_Hips bone's Y position by the
 * smallest bounds minimum Y of those meshes. The result is published on the skeleton output with
 * its revision incremented. prevMeshIds keeps the ids used for the last output, so Update can skip
 * work when the ids, meshes, skeleton and caller's update flag are all unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Types;
using CyveZo.ModelGraph;

namespace CyveZo.Plugin
{
	/// <summary>
	/// 接地位置の修正用のプラグイン実装。
	/// </summary>
	internal sealed class FootAdjustmentPluginImplementation : IPluginImplementation
	{
		#region constant

		public static readonly PluginInputKey MeshIdsInputKey = new PluginInputKey("MeshIdsInput");

		public static readonly PluginInputKey SkeletonInputKey = new PluginInputKey("SkeletonInput");

		public static readonly PluginResolvedSkeletonOutputKey SkeletonOutputKey = new PluginResolvedSkeletonOutputKey("SkeletonOutput");

		/// <summary>
		/// プラグインで使用するパーツカテゴリの名称。
		/// </summary>
		public static readonly PartCategory LandingPartCategory = new PartCategory("Landing");

		#endregion




		#region private

		private PluginInput meshIdsInput = null;

		private PluginInput skeletonInput = null;

		private PluginResolvedSkeletonOutput skeletonOutput = null;

		// Dependenciesが更新されたか判定用
		private ProceduralResolvedMeshId[] prevMeshIds = null;

		#endregion




		#region IPluginImplementation

		public void Initialize(PluginImplementationArgs args)
		{
			this.meshIdsInput = new PluginInput();
			args.Inputs.Add(FootAdjustmentPluginImplementation.MeshIdsInputKey, this.meshIdsInput);

			this.skeletonInput = new PluginInput();
			args.Inputs.Add(FootAdjustmentPluginImplementation.SkeletonInputKey, this.skeletonInput);


			this.skeletonOutput = new PluginResolvedSkeletonOutput();
			args.ResolvedSkeletonOutputs.Add(FootAdjustmentPluginImplementation.SkeletonOutputKey, this.skeletonOutput);
		}

		public bool Update(PluginImplementationArgs args, bool sync)
		{
			// A missing input is not treated as a failure here: Update returns true and leaves the
			// last output as it was.
			var meshIds = this.meshIdsInput.Reference as IPluginInputCollection;
			if (meshIds == null) return true;

			var skeletonId = this.skeletonInput.Reference as SkeletonId;
			if (skeletonId == null) return true;

			// 入力が変更されたか確認し、されていないなら更新しない。
			var curMeshIds = new List<ProceduralResolvedMeshId>();
			// Ids of other types are dropped from both the mesh list and the change check.
			foreach (var meshId in meshIds)
			{
				if (meshId is ProceduralResolvedMeshId)
				{
					curMeshIds.Add((ProceduralResolvedMeshId)meshId);
				}
			}

			var meshes = new List<IMesh<ResolvedMesh>>();
			foreach (var curMeshId in curMeshIds)
			{
				IMesh<ResolvedMesh> mesh;
				if (sync)
				{
					mesh = args.Project.GetResolvedMesh(curMeshId).GetSync();
				}
				else
				{
					args.Project.GetResolvedMesh(curMeshId).GetAsync(out mesh);
					// In async mode the first mesh that is not ready returns false before the
					// skeleton is requested.
					if (mesh == null) return false;
				}
				meshes.Add(mesh);
			}

			ISkeleton<ResolvedSkeleton, ResolvedBone, ResolvedBoneId> skeleton;
			if (sync)
			{
				skeleton = args.Project.GetResolvedSkeleton(skeletonId).GetSync();
			}
			else
			{
				args.Project.GetResolvedSkeleton(skeletonId).GetAsync(out skeleton);
				if (skeleton == null) return false;
			}

			// A null prevMeshIds forces the first build. The id comparison is order-sensitive, so
			// the same ids in a new order also trigger a rebuild.
			if (!(skeleton.NeedsUpdateDependents || this.prevMeshIds == null || !this.prevMeshIds.SequenceEqual(curMeshIds) || meshes.Any(mesh => mesh.NeedsUpdateDependents) || args.NeedsUpdate))
			{
				return true;
			}

			// The deep copy keeps the hips edit out of the input skeleton.
			var outputSkeleton = skeleton.SkeletonBody.CloneDeep();

			var hipsBone = outputSkeleton.RootBone.GetBone(new ResolvedBoneId("J_Bip_C_Hips"));

			if (hipsBone != null)
			{
				// メッシュの中で最も小さいYを取得
				var partsBoundsMinYAfterBake = FootAdjustmentPluginImplementation.CalcPartsBoundsMinYAfterBake(meshes, outputSkeleton);

				var hipsTransform = hipsBone.Transform;
				// With no usable mesh the helper returns null and the shift is 0. With a minimum
				// of -0.05, the hips Y rises by 0.05.
				hipsTransform.Position.y -= partsBoundsMinYAfterBake ?? 0.0f;
				hipsBone.Transform = hipsTransform;
			}

			// Stored only after a rebuild, so skipped updates keep comparing against the last
			// published ids.
			this.prevMeshIds = curMeshIds.ToArray();

			this.skeletonOutput.NeedsUpdateDependents = true;
			this.skeletonOutput.Revision++;
			this.skeletonOutput.OutputSkeleton = outputSkeleton;

			args.NotifyUpdated();

			return true;
		}

		/// <summary>
		/// Returns the smallest Bounds.min.y, skipping null meshes and meshes without a body, or
		/// null if none remain. For minimums of 0.1 and -0.02 it returns -0.02.
		/// </summary>
		private static float? CalcPartsBoundsMinYAfterBake(IEnumerable<IMesh<ResolvedMesh>> meshes, ResolvedSkeleton skeleton)
		{
			// メッシュの中で最も小さいYを取得
			float? minYAfterBake = null;

			foreach (var mesh in meshes)
			{
				if (mesh == null || mesh.MeshBody == null) continue;

				var bound = mesh.MeshBody.Bounds;

				if (minYAfterBake == null)
				{
					minYAfterBake = bound.min.y;
				}
				else
				{
					minYAfterBake = Mathf.Min(bound.min.y, minYAfterBake.Value);
				}
			}

			return minYAfterBake;
		}

		/// <summary>
		/// Creates no textures of its own, so nothing is released.
		/// </summary>
		public void Dispose()
		{
		}

		#endregion
	}
}
