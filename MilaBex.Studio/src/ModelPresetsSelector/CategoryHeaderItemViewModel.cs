/*
 * Header row in the category list that carries only a display name; it takes no part in
 * transferable-group parameter or selection updates, so both interface methods are empty.
 */
using System.Collections.Generic;
using CyveZo.Editing;
using CyveZo.Common.Types;
using MilaBex.UI;

namespace MilaBex.Studio.ModelPresetsSelector
{
	internal sealed class CategoryHeaderItemViewModel : ViewModelBase, ICategoryItemViewModel
	{
		public string Name { get; }

		public CategoryHeaderItemViewModel(BindableResources resources, string name) : base(resources)
		{
			Name = name;
		}

		public void UpdateTransferableGroupParameters(string transferableGroupId)
		{
		}

		public void UpdateIsSelected(
			IReadOnlyDictionary<string, TransferableGroupInfo> activeTransferableGroups,
			IReadOnlyDictionary<CustomItemId, TransferableGroupInfo> customItemIndex)
		{
		}
	}
}
