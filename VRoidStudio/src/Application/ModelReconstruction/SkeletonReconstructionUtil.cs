/*
 * Builds a fresh copy of a transform hierarchy, dropping every bone whose name fails the predicate
 * and reattaching that bone's children to the nearest kept ancestor. ReconstructSkeletonAux picks
 * the preserved or the dropped path for each bone, and both paths recurse into the children. All
 * calls share one dictionary that maps each kept original's instance ID to its new transform.
 * GetAllChildren flattens a hierarchy depth-first, separately from the rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace VRoidStudio.Application.ModelReconstruction {
	/// <summary>
	/// スケルトンの再構築のヘルパークラス
	/// </summary>
	internal static class SkeletonReconstructionUtil {
		/// <summary>
		/// rootBone以下のスケルトンを再構築して、新しいGameObjectとして返す
		/// </summary>
		public static GameObject ReconstructSkeleton(Transform rootBone, Func<string, bool> bonePreservePredicate, out Dictionary<int, Transform> oldTransformIdToNewTransform, bool disableNormalization) {
			// The map fills during the recursion and is handed out only once the whole tree is
			// built.
			var map = new Dictionary<int, Transform>();
			// A null parentBone makes the first kept bone a scene root. If rootBone fails the
			// predicate, the result is null, but its kept descendants are still created as
			// separate roots and still appear in the map.
			var ret = ReconstructSkeletonAux(rootBone, bonePreservePredicate, map, null, disableNormalization);
			oldTransformIdToNewTransform = map;
			return ret;
		}


		private static GameObject ReconstructSkeletonAux(Transform original, Func<string, bool> bonePreservePredicate, Dictionary<int, Transform> map, Transform parentBone, bool disableNormalization) {
			if(bonePreservePredicate(original.name)) {
				return ReconstructSkeletonAuxPreserved(original, bonePreservePredicate, map, parentBone, disableNormalization);
			} else {
				return ReconstructSkeletonAuxNonPreserved(original, bonePreservePredicate, map, parentBone, disableNormalization);
			}
		}


		private static GameObject ReconstructSkeletonAuxPreserved(Transform original, Func<string, bool> bonePreservePredicate, Dictionary<int, Transform> map, Transform parentBone, bool disableNormalization) {
			var gameObject = new GameObject(original.name);
			var transform = gameObject.transform;
			map.Add(original.GetInstanceID(), transform);
			// The parent is set before the pose is copied, so the world-space assignments in the
			// normalized branch are resolved against the new parent.
			transform.parent = parentBone;
			// With normalization disabled, the local values are copied as they are. Otherwise
			// world position and rotation are kept and local scale is forced to one, so scale
			// inherited from the original hierarchy is not carried over.
			if(disableNormalization) {
				transform.localPosition = original.localPosition;
				transform.localRotation = original.localRotation;
				transform.localScale = original.localScale;
			} else {
				transform.position = original.position;
				transform.rotation = original.rotation;
				transform.localScale = Vector3.one;
			}
			foreach(Transform childBone in original) {
				ReconstructSkeletonAux(childBone, bonePreservePredicate, map, transform, disableNormalization);
			}
			return gameObject;
		}


		private static GameObject ReconstructSkeletonAuxNonPreserved(Transform original, Func<string, bool> bonePreservePredicate, Dictionary<int, Transform> map, Transform parentBone, bool disableNormalization) {
			Debug.Log("Removing bone: " + original.name);
			foreach(Transform childBone in original) {
				// Children receive this bone's own parentBone rather than a new transform, so they
				// hang from the nearest preserved ancestor.
				ReconstructSkeletonAux(childBone, bonePreservePredicate, map, parentBone, disableNormalization);
			}
			// The null is only seen by the caller of the top-level call, because recursive calls
			// ignore the return value.
			return null;
		}


		/// <summary>
		/// 再帰的に子要素をリストアップする
		/// </summary>
		public static Transform[] GetAllChildren(this Transform root) {
			var results = new List<Transform>();
			GetAllChildrenAux(results, root);
			return results.ToArray();
		}


		private static void GetAllChildrenAux(List<Transform> results, Transform bone) {
			// Pre-order: the root comes first, and each node precedes its descendants.
			results.Add(bone);
			foreach(Transform childBone in bone) {
				GetAllChildrenAux(results, childBone);
			}
		}
	}
}
