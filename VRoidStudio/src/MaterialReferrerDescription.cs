/*
 * Records one use of a material: the renderer and submesh index that refer to it, plus an id and a
 * display name, all fixed by the constructor.
 */
using UnityEngine;

namespace VRoidStudio
{
	class MaterialReferrerDescription
	{
		public string Id { get; private set; }
		public string DisplayName { get; private set; }
		public Renderer Renderer { get; private set; }
		public int SubmeshIndex { get; private set; }

		public MaterialReferrerDescription(string id, string displayName, Renderer renderer, int submeshIndex)
		{
			Id = id;
			DisplayName = displayName;
			Renderer = renderer;
			SubmeshIndex = submeshIndex;
		}
	}
}
