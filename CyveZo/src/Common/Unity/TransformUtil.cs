/*
 * Helpers for Unity transform hierarchies. They find a child by name, optionally reusing a cached
 * result, destroy a GameObject's components or selected children, create GameObjects in a given
 * scene or under a parent, and rebuild the chain of transforms between two nodes as empty
 * GameObjects.
 */
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CyveZo.Common.Unity
{
	public static class TransformUtil
	{
		public static Transform FindRecursiveWithCache(Transform searchRoot, string name, ref Transform cache)
		{
			if (searchRoot == null || name == null)
			{
				return null;
			}

			// The cache is reused only if its name still matches and a walk up its parent chain
			// reaches `searchRoot`. This walk also accepts the cache when it is `searchRoot`
			// itself.
			if (cache != null && cache.name == name)
			{
				for (var t = cache; t != null; t = t.parent)
				{
					if (t == searchRoot)
					{
						return cache;
					}
				}
			}

			// On a miss, the cache is overwritten with the fresh result, which may be null, so a
			// later call searches again.
			cache = FindRecursive(searchRoot, name);

			return cache;
		}
		
		/// <summary>
		/// Locate a Transform inside the hierarchy.
		/// </summary>
		/// <param name="t">Transform from which to find</param>
		/// <param name="name">Transform's name to find</param>
		public static Transform FindRecursive(Transform t, string name)
		{
			if (t == null || name == null)
			{
				return null;
			}

			// The search is a pre-order depth-first search: `t` itself is checked first, then each
			// child subtree in sibling order. The first match is returned, so duplicate names
			// resolve to the earliest one found.
			if (t.name == name)
			{
				return t;
			}

			foreach (Transform child in t)
			{
				var foundIn = FindRecursive(child, name);

				if (foundIn != null)
				{
					return foundIn;
				}
			}

			return null;
		}

		public static void DestroyAllComponents(Transform t)
		{
			foreach (var component in t.gameObject.GetComponents<Component>())
			{
				// The Transform is skipped because Unity does not allow removing a GameObject's
				// Transform component.
				if (component is Transform)
				{
					continue;
				}

				Object.Destroy(component);
			}
		}

		public static void DestroyImmediateAllComponents(Transform t)
		{
			foreach (var component in t.gameObject.GetComponents<Component>())
			{
				if (component is Transform)
				{
					continue;
				}

				Object.DestroyImmediate(component);
			}
		}

		public static void DestroyAllChildren(
			Transform t,
			System.Func<Transform, bool> predicate
		)
		{
			// Children are collected first and destroyed afterwards, so the loop never enumerates
			// a child list that is being changed.
			var removalList = new List<GameObject>();

			foreach (Transform child in t)
			{
				if (predicate(child))
				{
					removalList.Add(child.gameObject);
				}
			}

			foreach (var gameObject in removalList)
			{
				Object.Destroy(gameObject);
			}
		}

		public static void DestroyImmediateAllChildren(
			Transform t,
			System.Func<Transform, bool> predicate
		)
		{
			var removalList = new List<GameObject>();

			foreach (Transform child in t)
			{
				if (predicate(child))
				{
					removalList.Add(child.gameObject);
				}
			}

			foreach (var gameObject in removalList)
			{
				Object.DestroyImmediate(gameObject);
			}
		}

		public static GameObject CreateGameObjectInRootInSameScene(
			string name,
			GameObject go,
			Vector3 position,
			Quaternion rotation,
			Vector3 scale
		)
		{
			// `new GameObject` is placed in the active scene, so the active scene is switched to
			// `go.scene` for the creation. The `finally` block restores the previous scene even if
			// an exception is thrown.
			var prevScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
			try
			{
				UnityEngine.SceneManagement.SceneManager.SetActiveScene(go.scene);

				var root = new GameObject(name);

				var t = root.transform;
				// The object has no parent, so these local values are also its world values.
				t.localPosition = position;
				t.localRotation = rotation;
				t.localScale = scale;

				return root;
			}
			finally
			{
				UnityEngine.SceneManagement.SceneManager.SetActiveScene(prevScene);
			}
		}

		public static GameObject CreateGameObjectInTransform(
			string name,
			Transform parent,
			Vector3 localPosition,
			Quaternion localRotation,
			Vector3 localScale
		)
		{
			var go = new GameObject(name);

			var t = go.transform;
			// The parent is set before the local values, so the given local position, rotation and
			// scale are what the object keeps, whatever world pose it held when reparented.
			t.parent = parent;
			t.localPosition = localPosition;
			t.localRotation = localRotation;
			t.localScale = localScale;

			return go;
		}

		/// <summary>
		/// Clone a transform hierarchy between two nodes as a hierarchy of empty
		/// GameObjects.
		/// </summary>
		/// <param name="sourceLeaf">Leaf to clone</param>
		/// <param name="sourceRoot">
		/// Root to stop cloning. <c>sourceLeaf</c> must be a descendant of this node.
		/// </param>
		/// <param name="destinationRoot">
		/// Destination of the clone, a descendant of scene root or
		/// <c>null</c> if the clone is to be the root.
		/// </param>
		/// <returns>A leaf of the cloned hierarchy.</returns>
		public static Transform CloneTransformHierarchy(
			Transform sourceLeaf,
			Transform sourceRoot,
			Transform destinationRoot
		)
		{
			// The recursion stops here: `sourceRoot` itself is not cloned and maps to
			// `destinationRoot`.
			if (sourceLeaf == sourceRoot)
			{
				return destinationRoot;
			}

			// If `sourceRoot` is not an ancestor, the walk passes the scene root. The whole chain
			// above `sourceLeaf` is then cloned under `destinationRoot`.
			if (sourceLeaf == null)
			{
				Debug.LogWarning(
					"sourceRoot is not null (" +
					sourceRoot?.name +
					") but traversing reached the scene root");
				return destinationRoot;
			}

			// The ancestors are cloned before this node, building top-down. For example, with
			// R→A→B and clone(B, R, D), the call returns D for R, creates A under D, then creates
			// B under A, and returns the new B.
			var clonedParent = CloneTransformHierarchy(
				sourceLeaf.parent, sourceRoot, destinationRoot);

			var clonedSelf = CreateGameObjectInTransform(
				sourceLeaf.name,
				clonedParent,
				sourceLeaf.localPosition,
				sourceLeaf.localRotation,
				sourceLeaf.localScale);

			return clonedSelf.transform;
		}
	}
}
