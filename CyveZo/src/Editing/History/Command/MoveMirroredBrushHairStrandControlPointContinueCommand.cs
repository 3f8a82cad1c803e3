/*
 * Carries the next pair of target points during a drag and is meant only to be merged into
 * MoveMirroredBrushHairStrandControlPointCommand, whose merge copies these two fields. It cannot
 * be applied, undone or merged on its own.
 */
using CyveZo.Editing.History.Command;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;
using System;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class MoveMirroredBrushHairStrandControlPointContinueCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Public so that the start command's merge can read them; the first point is for the
        /// dragged strand and the second is for its opposite.
        /// </summary>
        public readonly ControlPoint controlPoint;
        public readonly ControlPoint mirroredControlPoint;

        public MoveMirroredBrushHairStrandControlPointContinueCommand(ControlPoint controlPoint, ControlPoint mirroredControlPoint)
        {
            this.controlPoint = controlPoint;
            this.mirroredControlPoint = mirroredControlPoint;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // Its execution methods throw, so this command has no effect unless the start command
            // absorbs it.
            throw new InvalidOperationException();
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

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
            return $"{GetType()} ()";
        }
    }
}
