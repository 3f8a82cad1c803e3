/*
 * Makes edits to the model's whole base collection undoable through full snapshots. On the first
 * roll-forward it snapshots the before state, lets the subclass change the live collection in
 * place, then snapshots the after state. Later redos and every undo replace model.BaseCollection
 * with a fresh deep clone of the matching snapshot, after updating and restoring its assets.
 * Commands of this kind never merge.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public abstract class EasyBaseCollectionModificationSyncCommandBase : LegacySyncCommandBase
    {
        /// <summary>
        /// Taken once, on the first roll-forward, and never replaced. Null means the command has
        /// not run yet.
        /// </summary>
        private SpecificCollection oldBaseCollection;
        private SpecificCollection newBaseCollection;

        protected override void RollBackSync(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            IEventNotifier eventNotifier)
        {
            if (oldBaseCollection == null)
            {
                throw new InvalidOperationException();
            }

            // A clone is installed so the stored snapshot never becomes the live collection and
            // stays usable for repeated undos.
            var c = oldBaseCollection.CloneSpecificDeep();

            c.UpdateAssets(updateInfo);
            c.RestoreAssets(restorationInfo);

            model.BaseCollection = c;

            NotifyEvents(eventNotifier);
        }

        protected override bool RollForwardSync(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            IEventNotifier eventNotifier)
        {
            // Later redos keep the original before state instead of re-snapshotting the already
            // modified collection.
            if (oldBaseCollection == null)
            {
                oldBaseCollection = model.BaseCollection.CloneSpecificDeep();
            }

            var isHairMaterialChanged = false;

            // Null only on the first run. There the subclass mutates the live collection; on later
            // runs the stored after-state is replayed.
            if (newBaseCollection == null)
            {
                var bc = model.BaseCollection;
                isHairMaterialChanged = ModifyBaseCollection(restorationInfo, updateInfo, model, bc);
                newBaseCollection = model.BaseCollection.CloneSpecificDeep();
            }
            else
            {
                var c = newBaseCollection.CloneSpecificDeep();
                c.UpdateAssets(updateInfo);
                c.RestoreAssets(restorationInfo);
                model.BaseCollection = c;
            }

            NotifyEvents(eventNotifier);

            // Example: on the first run the subclass returns true, and that value is returned. On
            // a redo the flag stays false, so false is returned.
            return isHairMaterialChanged;
        }

        private void NotifyEvents(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(true, false);
            eventNotifier.NotifyBaseContentUpdated();
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return false;
        }

        protected override bool MergeAndRollForwardSync(
            RestorationInfo restorationInfo,
            LegacySyncCommandBase command,
            Model model,
            IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Subclasses must change the passed collection in place, which is the model's live one.
        /// Their return value becomes the result of the first roll-forward.
        /// </summary>
        protected abstract bool ModifyBaseCollection(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            SpecificCollection baseCollection);
    }
}
