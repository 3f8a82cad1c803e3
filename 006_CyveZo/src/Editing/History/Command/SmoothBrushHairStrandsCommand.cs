using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	/// <summary>
	/// Smooths the given hair strands in place. Undo is left to the base class for every distinct
	/// transferable touched, passed to it as the ids at construction.
	/// </summary>
	public sealed class SmoothBrushHairStrandsCommand : EasyMultipleTransferablesModificationSyncCommandBase
	{
		private readonly BrushHairStrandPath[] brushHairStrandPaths;

		public SmoothBrushHairStrandsCommand(IEnumerable<BrushHairStrandPath> brushHairStrandPaths)
			: base(brushHairStrandPaths.Select((BrushHairStrandPath path) => path.TransferableId).Distinct(), true)
		{
			this.brushHairStrandPaths = brushHairStrandPaths.ToArray();
		}

		protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IReadOnlyDictionary<string, Transferable> transferables)
		{
			// Strands are grouped by hair group so each group's guide cylinder is built once and
			// shared by all its strands.
			IEnumerable<IGrouping<BrushHairGroupPath, BrushHairStrandPath>> enumerable = brushHairStrandPaths.GroupBy((BrushHairStrandPath brushHairStrandPath) => brushHairStrandPath.HairGroupPath);
			foreach (IGrouping<BrushHairGroupPath, BrushHairStrandPath> item in enumerable)
			{
				BrushHairGroup brushHairGroup = model.GetBrushHairGroup(item.Key);
				CyveZo.Common.Types.GeneralizedCylinder guide = brushHairGroup.Guide.GenerateGeneralizedCylinder();
				foreach (BrushHairStrandPath item2 in item)
				{
					BrushHair brushHairStrand = model.GetBrushHairStrand(item2);
					brushHairStrand.Smooth(guide, brushHairGroup.ParameterSet.HairParameterSet, brushHairStrand.ParameterSet.HairParameterSet, 0.7f);
				}
			}
			// Each transferable is marked once, even when several strands belong to it.
			IEnumerable<string> enumerable2 = brushHairStrandPaths.Select((BrushHairStrandPath path) => path.TransferableId).Distinct();
			foreach (string item3 in enumerable2)
			{
				model.MarkTransferableUpdatedSinceLastRevision(item3);
			}
			return true;
		}

		public override string ToString()
		{
			return $"{GetType()} ({brushHairStrandPaths})";
		}
	}
}
