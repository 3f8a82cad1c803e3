/*
 * Groups the two model-preset transform holders, reached from Studio as View.ModelPresets; each
 * reference is stored as passed and cannot be swapped later.
 */
namespace MilaBex.UI.Messages.Studio.View.ModelPresets
{
	using UnityEngine;

	public sealed class ModelPresets
	{
		public AddCustomItemButtonTransform.AddCustomItemButtonTransform AddCustomItemButtonTransform { get; }
		public ImportCustomItemTransform.ImportCustomItemTransform ImportCustomItemTransform { get; }

		/// <summary>
		/// Distinct parameter types make a misordered call a compile error.
		/// </summary>
		public ModelPresets
		(
			AddCustomItemButtonTransform.AddCustomItemButtonTransform AddCustomItemButtonTransform,
			ImportCustomItemTransform.ImportCustomItemTransform ImportCustomItemTransform
		)
		{
			this.AddCustomItemButtonTransform = AddCustomItemButtonTransform; 
			this.ImportCustomItemTransform = ImportCustomItemTransform; 
		}
	}
}
