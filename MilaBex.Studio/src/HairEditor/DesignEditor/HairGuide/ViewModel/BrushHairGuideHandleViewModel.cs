/*
 * Turns control-point moves on a brush hair guide into engine commands. The first move builds its
 * command from the stored brush hair group path and the inherited cylinder index. Later moves send
 * a continue command that carries only the new point set. Both commands run synchronously on the
 * engine context.
 */
#nullable enable
using MilaBex.Studio.Engine;
using Mux.Markup;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Guide;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using Model = MilaBex.Studio.Engine.Model;

namespace MilaBex.Studio.HairEditor.DesignEditor.HairGuide.ViewModel
{
	public sealed class BrushHairGuideHandleViewModel : HandleViewModelBase
	{
		private readonly BrushHairGroupPath _brushHairGroupPath;

		public BrushHairGuideHandleViewModel(MilaBex.Studio.HairEditor.DesignEditor.ViewModel designEditor, Common3DViewModel common3d, Engine.Model engine, BrushHairGroupPath brushHairGroupPath, int cylinderIndex, int hullIndex) : base(designEditor, common3d, engine, brushHairGroupPath, cylinderIndex, hullIndex)
		{
			this._brushHairGroupPath = brushHairGroupPath;
		}

		protected override void IssueMoveHairGuideControlPointCommand(CylinderPointSet cylinderPointSet)
		{
			// The parameter names the target by group path and cylinder, so the command knows
			// which guide cylinder's points it replaces.
			var parameter = new MoveBrushHairGuideControlPointCommand.Parameter(this._brushHairGroupPath, this.cylinderIndex);
			var command = new MoveBrushHairGuideControlPointCommand(parameter, cylinderPointSet);
			engine.Context.ExecuteSyncCommand(command);
		}

		protected override void IssueMoveHairGuideControlPointContinueCommand(CylinderPointSet cylinderPointSet)
		{
			var command = new MoveBrushHairGuideControlPointContinueCommand(cylinderPointSet);
			engine.Context.ExecuteSyncCommand(command);
		}
	}
}
