/*
 * Carries one control point as the follow-up step of a strand control point drag;
 * MoveBrushHairStrandControlPointCommand merges it and copies this point. It accepts no merges
 * itself, and every rollback, roll-forward and merge call throws InvalidOperationException, so it
 * serves only as merge input.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveBrushHairStrandControlPointContinueCommand : LegacySyncCommandBase
    {
        // readonly public

        public readonly ControlPoint controlPoint;

        // constructors

        public MoveBrushHairStrandControlPointContinueCommand(ControlPoint controlPoint)
        {
            // Stored as given, with its UV unconverted; the de-offset conversion happens in the
            // merging command.
            this.controlPoint = controlPoint;
        }

        // override

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return false;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public override String ToString() => $"{GetType()} ()";
    }
}
