/*
 * A stateless custom item model whose only member is an empty constructor.
 */
using UnityEngine;
using MilaBex.Studio.Saving;
using CyveZo.Editing;
using CyveZo.Common.Container;

namespace MilaBex.Studio.ModelPresetsSelector
{
	public sealed class ImportCustomItemModel : ICustomItemModel
	{
		public ImportCustomItemModel()
		{
		}
	}
}
