/*
 * Holds one drag step's cylinder point set for a procedural hair guide.
 * MoveProceduralHairGuideControlPointCommand accepts this type in its IsMergableWith, copies the
 * point set in its MergeAndRollForwardSync and applies it to the model. This class changes nothing
 * itself.
 */
using static CyveZo.Common.SpecificTypes.Guide;
using CyveZo.Editing.History.Command;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;
using System;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// One drag step's new cylinder point set, only meant to be merged into
    /// MoveProceduralHairGuideControlPointCommand.
    /// </summary>
    public sealed class MoveProceduralHairGuideControlPointContinueCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Read directly by the merging command, which replaces its own stored point set with this
        /// one; redo then reapplies that set.
        /// </summary>
        public readonly CylinderPointSet cylinderPointSet;

        public MoveProceduralHairGuideControlPointContinueCommand(CylinderPointSet cylinderPointSet)
        {
            this.cylinderPointSet = cylinderPointSet;
        }

        /// <summary>
        /// Never stands alone in history, so undo, redo and merge all throw.
        /// </summary>
        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Returning false means later drag steps are never folded into a continue command.
        /// </summary>
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return false;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public override string ToString()
        {
            // Prints only the type name; the point set is left out.
            return $"{GetType()} ()";
        }
    }
}
