/*
 * Carries one cylinder point set as the follow-up step of a guide control point drag;
 * MoveBrushHairGuideControlPointCommand merges it by reading its public field. On its own it
 * cannot run: rollback, roll-forward and merge all throw InvalidOperationException. It also
 * refuses to absorb any other command, so it does nothing useful except as merge input.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Guide;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveBrushHairGuideControlPointContinueCommand : LegacySyncCommandBase
    {
        // readonly public

        public readonly CylinderPointSet cylinderPointSet;

        // constructors

        public MoveBrushHairGuideControlPointContinueCommand(CylinderPointSet cylinderPointSet)
        {
            // Stored as given; the merging command copies it into its own field and writes it into
            // the guide.
            this.cylinderPointSet = cylinderPointSet;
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
