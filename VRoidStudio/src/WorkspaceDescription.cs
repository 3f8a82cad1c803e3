/*
 * Groups a workspace's editable material descriptions, keeping the array it is given.
 */
using VRoidStudio.UICulture;

namespace VRoidStudio
{
	class WorkspaceDescription
	{
		public IEditableMaterialDescription[] Materials { get; private set; }

		public WorkspaceDescription(IEditableMaterialDescription[] materials)
		{
			this.Materials = materials;
		}
	}
}
