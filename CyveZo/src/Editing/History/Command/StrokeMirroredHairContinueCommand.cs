/*
 * Carries the primary and mirrored guide points of one sample along a mirrored hair stroke. It
 * never runs by itself. Each execute and undo method throws, and StrokeMirroredHairCommand folds
 * it in through its merge step and reads both public fields.
 */
using System;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class StrokeMirroredHairContinueCommand : LegacySyncCommandBase
    {
        public readonly HairGuidePoint hairGuidePoint;
        public readonly HairGuidePoint mirroredHairGuidePoint;

        public StrokeMirroredHairContinueCommand(HairGuidePoint hairGuidePoint, HairGuidePoint mirroredHairGuidePoint)
        {
            this.hairGuidePoint = hairGuidePoint;
            this.mirroredHairGuidePoint = mirroredHairGuidePoint;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier)
        {
            // This command has no undoable state of its own; its points live on in the stroke
            // command that merged it.
            throw new InvalidOperationException();
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo,
            Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Nothing merges into this command; it is only ever the one being merged.
            return false;
        }

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command,
            Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public override string ToString() => $"{GetType()} ()";
    }
}
