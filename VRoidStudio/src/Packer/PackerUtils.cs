/*
 * Walks every SkinnedMeshRenderer under a GameObject, including inactive ones, to visit or rewrite
 * their materials. ModifyAllMaterials is the core routine. It builds a list of distinct materials
 * plus a flat slot-to-material index list, lets a coroutine delegate edit that list, then walks
 * the renderers again in the same order and reassigns every slot. ModifyEachMaterial runs that
 * delegate once per distinct material.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VRoidStudio.Packer
{
	public static class PackerUtils
	{
		/// <summary>
		/// Passing true to GetComponentsInChildren also includes renderers on inactive objects; a
		/// null action does nothing.
		/// </summary>
		static void ForEachSkinnedMeshRenderer(GameObject gameObject, System.Action<SkinnedMeshRenderer> action)
		{
			var smrs = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			foreach (var smr in smrs)
			{
				action?.Invoke(smr);
			}
		}

		/// <summary>
		/// Passes each array element by reference, but the array is local, so replacing an element
		/// changes no renderer.
		/// </summary>
		public static void ForEachSkinnedMeshRenderer(GameObject gameObject, RefAction<SkinnedMeshRenderer> action)
		{
			var array = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			for (var i = 0; i < array.Length; i++)
			{
				action?.Invoke(ref array[i]);
			}
		}

		/// <summary>
		/// Collects distinct materials into a set, so their order in the array is not fixed.
		/// </summary>
		public static void ForAllMaterials(GameObject gameObject, System.Action<Material[]> action)
		{
			var materialSet = new HashSet<Material>();
			ForEachSkinnedMeshRenderer(gameObject, renderer =>
			{
				foreach (var material in renderer.materials)
				{
					materialSet.Add(material);
				}
			});

			action?.Invoke(materialSet.ToArray());
		}

		/// <summary>
		/// Yields each per-material coroutine in turn. The ref lets the action replace the entry in
		/// the shared array.
		/// </summary>
		private static IEnumerator ModifyEachMaterialInner(ModifyEachMaterialAction action, Material[] materials)
		{
			for (var i = 0; i < materials.Length; i++)
			{
				yield return action?.Invoke(ref materials[i]);
			}
		}

		public delegate IEnumerator ModifyEachMaterialAction(ref Material material);

		public static IEnumerator ModifyEachMaterial(GameObject gameObject, ModifyEachMaterialAction action, bool passSharedMaterial = false)
		{
			yield return ModifyAllMaterials(gameObject, materials =>
			{
				return ModifyEachMaterialInner(action, materials);
			}, passSharedMaterial);
		}

		public static IEnumerator ModifyAllMaterials(GameObject gameObject, System.Func<Material[], IEnumerator> action, bool passSharedMaterial = false)
		{
			var materials = new List<Material>();
			var materialIndices = new List<int>();
			ForEachSkinnedMeshRenderer(gameObject, renderer =>
			{
				// In Unity, renderer.materials returns per-renderer instances, so sharing across
				// renderers shows up only when passSharedMaterial is true. materialIndices gets
				// one entry per slot, in traversal order.
				foreach (var material in passSharedMaterial ? renderer.sharedMaterials : renderer.materials)
				{
					var found = false;
					for (var i = 0; i < materials.Count; i++)
					{
						if (material == materials[i])
						{
							materialIndices.Add(i);
							found = true;
							break;
						}
					}

					if (!found)
					{
						materialIndices.Add(materials.Count);
						materials.Add(material);
					}
				}
			});
			if (materials.Count == 0)
			{
				yield break;
			}

			var modifiedMaterials = materials.ToArray();
			yield return action?.Invoke(modifiedMaterials);

			// start walks materialIndices in step with the first pass. This relies on the same
			// renderers being returned in the same order with unchanged slot counts; each renderer
			// consumes its own slot count of entries.
			var start = 0;
			ForEachSkinnedMeshRenderer(gameObject, renderer =>
			{
				var length = renderer.sharedMaterials.Length;
				var materialArray = new Material[length];
				for (var i = 0; i < length; i++)
				{
					materialArray[i] = modifiedMaterials[materialIndices[start + i]];
				}

				renderer.materials = materialArray;
				start += length;
			});
		}

		public delegate void RefAction<T>(ref T item);
	}
}
