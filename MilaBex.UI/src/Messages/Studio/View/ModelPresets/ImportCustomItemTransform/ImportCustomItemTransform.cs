/*
 * Holds one Import string, assigned once in the constructor and read-only afterward.
 */
namespace MilaBex.UI.Messages.Studio.View.ModelPresets.ImportCustomItemTransform
{
	using UnityEngine;

	public sealed class ImportCustomItemTransform
	{
		public string Import { get; }

		public ImportCustomItemTransform
		(
			string Import
		)
		{
			this.Import = Import; 
		}
	}
}
