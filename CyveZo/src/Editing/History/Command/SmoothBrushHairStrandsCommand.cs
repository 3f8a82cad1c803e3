/*
 * Undoable command that smooths selected brush hair strands using their group's guide. The base
 * class is given the distinct transferable ids of all strand paths, plus a true flag, and calls
 * ModifyTransferable to apply the change. Strands are processed group by group so each group's
 * guide cylinder is generated once and shared by its strands; afterwards every touched
 * transferable is marked updated since the last revision.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
	public sealed class SmoothBrushHairStrandsCommand : EasyMultipleTransferablesModificationSyncCommandBase
	{
		/// <summary>
		/// Materialised once in the constructor so the input sequence is enumerated only there.
		/// </summary>
		private readonly BrushHairStrandPath[] brushHairStrandPaths;

		public SmoothBrushHairStrandsCommand(IEnumerable<BrushHairStrandPath> brushHairStrandPaths)
			: base(brushHairStrandPaths.Select((BrushHairStrandPath path) => path.TransferableId).Distinct(), true)
		{
			this.brushHairStrandPaths = brushHairStrandPaths.ToArray();
		}

		protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IReadOnlyDictionary<string, Transferable> transferables)
		{
			// Grouping by hair group path means five strands in two groups generate two guide
			// cylinders, not five.
			IEnumerable<IGrouping<BrushHairGroupPath, BrushHairStrandPath>> strandPathsByGroup = brushHairStrandPaths.GroupBy((BrushHairStrandPath brushHairStrandPath) => brushHairStrandPath.HairGroupPath);
			foreach (IGrouping<BrushHairGroupPath, BrushHairStrandPath> groupStrandPaths in strandPathsByGroup)
			{
				BrushHairGroup brushHairGroup = model.GetBrushHairGroup(groupStrandPaths.Key);
				CyveZo.Common.Types.GeneralizedCylinder guide = brushHairGroup.Guide.GenerateGeneralizedCylinder();
				foreach (BrushHairStrandPath strandPath in groupStrandPaths)
				{
					BrushHair brushHairStrand = model.GetBrushHairStrand(strandPath);
					// Each strand receives both the group's and its own hair parameter set.
					brushHairStrand.Smooth(guide, brushHairGroup.ParameterSet.HairParameterSet, brushHairStrand.ParameterSet.HairParameterSet, 0.7f);
				}
			}
			// Distinct keeps a transferable with several selected strands from being marked more
			// than once.
			IEnumerable<string> touchedTransferableIds = brushHairStrandPaths.Select((BrushHairStrandPath path) => path.TransferableId).Distinct();
			foreach (string transferableId in touchedTransferableIds)
			{
				model.MarkTransferableUpdatedSinceLastRevision(transferableId);
			}
			return true;
		}

		public override string ToString()
		{
			// Interpolating the array prints its type name, not the individual paths.
			return $"{GetType()} ({brushHairStrandPaths})";
		}
	}
}
