/*
 * Holds the CreateNewItem string for the model presets add-item button transform, fixed at
 * construction.
 */
namespace MilaBex.UI.Messages.Studio.View.ModelPresets.AddCustomItemButtonTransform
{
	using UnityEngine;

	public sealed class AddCustomItemButtonTransform
	{
		public string CreateNewItem { get; }

		public AddCustomItemButtonTransform
		(
			string CreateNewItem
		)
		{
			this.CreateNewItem = CreateNewItem;
		}
	}
}
