/*
 * Bundles the settings fixed for one hair stroke: the target hair group, the strand parameter set
 * to clone and an optional width curve.
 */
using CyveZo.Common.SpecificTypes;

namespace CyveZo.Editing.History.Command
{
	public sealed class StrokeHairParameter
	{
		/// <summary>
		/// During a stroke, a point closer than this to its predecessor is replaced by the next
		/// point.
		/// </summary>
		public const float brushSamplingInterval = 0.025f;

		public readonly BrushHairGroupPath hairGroupPath;

		public readonly BrushHairParameterSet brushHairParameterSet;

		/// <summary>
		/// May be null, in which case no width curve is added.
		/// </summary>
		public readonly CyveZo.Common.Types.Curve hairWidthCurve;

		public StrokeHairParameter(BrushHairGroupPath hairGroupPath, BrushHairParameterSet brushHairParameterSet, CyveZo.Common.Types.Curve hairWidthCurve)
		{
			this.hairGroupPath = hairGroupPath;
			this.brushHairParameterSet = brushHairParameterSet;
			this.hairWidthCurve = hairWidthCurve;
		}
	}
}
