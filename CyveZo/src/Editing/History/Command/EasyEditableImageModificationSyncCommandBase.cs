/*
 * Makes edits to an editable image's root layer group undoable through before and after clones.
 * ExecuteSync clones the current group twice, lets the subclass modify one copy and gives the
 * image a further clone of it. Undo and redo assign fresh clones of the stored states. Every step
 * marks the image edited, marks the transferable updated, rebuilds the draw target's active layers
 * if it shows this image, and raises events. These commands never merge.
 */
using System;
using Unity.Jobs;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.History.Command
{
    public abstract class EasyEditableImageModificationSyncCommandBase : ISyncCommand<HistoryManagerContext, Model>, IDisposable
    {
        private readonly EditableImagePath _path;
        /// <summary>
        /// Before-state, set by ExecuteSync. Null means undo was called before execution.
        /// </summary>
        private InactiveLayerGroup _oldLayerGroup;
        /// <summary>
        /// After-state produced by the subclass. It is only ever given to the image as a clone, so
        /// redo can reuse it unchanged.
        /// </summary>
        private InactiveLayerGroup _newLayerGroup;

        protected EasyEditableImageModificationSyncCommandBase(EditableImagePath path)
        {
            _path = path;
        }

        public void Dispose()
        {

        }

        public JobHandle ExecuteSync(
            HistoryManagerContext context,
            Model model,
            IEventNotifier eventNotifier)
        {
            var e = model.GetEditableImage(_path);
            var rootLayerGroup = e.RootLayerGroup;

            // Two independent clones: the first stays as the before-state and the second is handed
            // to the subclass.
            _oldLayerGroup = rootLayerGroup.CloneSpecificDeep();
            _newLayerGroup = rootLayerGroup.CloneSpecificDeep();

            // The subclass edits the copy, not the image's own group. If it throws, the image
            // keeps its current layers.
            ModifyRootLayerGroup(
                context,
                model,
                e.TiledBitmapProperty,
                _newLayerGroup
            );

            // The image gets its own clone, so later edits to the image's group do not alter the
            // stored after-state.
            e.RootLayerGroup = _newLayerGroup.CloneSpecificDeep();
            e.IsEdited = true;

            RecreateActiveEditableImage(context, _newLayerGroup);

            NotifyEventsForward(eventNotifier);

            model.MarkTransferableUpdatedSinceLastRevision(_path.TransferableId);

            // All work is done synchronously, so a default handle is returned with no job
            // scheduled.
            return new JobHandle();
        }

        /// <summary>
        /// Always true, since every execution replaces the root layer group.
        /// </summary>
        public bool HadEffect => true;

        public bool IsMergableWith(ISyncCommand<HistoryManagerContext, Model> command)
        {
            return false;
        }

        public bool IsMergableWith(IDependentSyncCommand command)
        {
            return false;
        }

        public JobHandle MergeAndExecuteSync(
            HistoryManagerContext context,
            ISyncCommand<HistoryManagerContext, Model> command,
            Model model,
            IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public JobHandle MergeAndExecuteSync(
            HistoryManagerContext context,
            IDependentSyncCommand command,
            Model model,
            IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException();
        }

        public JobHandle RollBackSync(
            HistoryManagerContext context,
            Model model,
            IEventNotifier eventNotifier)
        {
            // Undo before ExecuteSync has no before-state to restore.
            if (_oldLayerGroup == null)
            {
                throw new InvalidOperationException();
            }

            var e = model.GetEditableImage(_path);
            e.RootLayerGroup = _oldLayerGroup.CloneSpecificDeep();
            // The image is flagged as edited on execution, undo and redo alike.
            e.IsEdited = true;

            model.MarkTransferableUpdatedSinceLastRevision(_path.TransferableId);

            // The draw target is rebuilt from the before-state to match the image.
            RecreateActiveEditableImage(context, _oldLayerGroup);

            NotifyEventsBack(eventNotifier);

            return new JobHandle();
        }

        public JobHandle RollForwardSync(
            HistoryManagerContext context,
            Model model,
            IEventNotifier eventNotifier)
        {
            // Redo is valid only after ExecuteSync has produced an after-state.
            if (_newLayerGroup == null)
            {
                throw new InvalidOperationException();
            }

            var e = model.GetEditableImage(_path);
            e.RootLayerGroup = _newLayerGroup.CloneSpecificDeep();
            e.IsEdited = true;

            model.MarkTransferableUpdatedSinceLastRevision(_path.TransferableId);

            RecreateActiveEditableImage(context, _newLayerGroup);

            NotifyEventsForward(eventNotifier);

            return new JobHandle();
        }

        public void Flush(
            HistoryManagerContext context,
            Model model,
            IEventNotifier eventNotifier)
        {

        }

        // It's unlikely that the behaviors of subclasses will be different, but have made it overridable just in case
        protected virtual void NotifyEventsForward(IEventNotifier eventNotifier)
        {
            NotifyEventsVersatile(eventNotifier);
        }

        protected virtual void NotifyEventsBack(IEventNotifier eventNotifier)
        {
            NotifyEventsVersatile(eventNotifier);
        }

        /// <summary>
        /// Shared by forward and back notifications. It carries no event args, unlike the overrides
        /// in subclasses that name an active layer.
        /// </summary>
        private void NotifyEventsVersatile(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(_path.TransferableId, TransferableContentType.Image);
        }

        /// <summary>
        /// Subclasses mutate the passed group in place. Throwing aborts execution before the image
        /// is changed.
        /// </summary>
        protected abstract void ModifyRootLayerGroup(
            HistoryManagerContext context,
            Model model,
            TiledBitmapProperty tiledBitmapProperty,
            InactiveLayerGroup rootLayerGroup
        );

        private void RecreateActiveEditableImage(
            HistoryManagerContext context,
            InactiveLayerGroup inactiveLayerGroup)
        {
            var drawContext = context.DrawContext;

            // Nothing to rebuild when the draw context has no target, or when its target is a
            // different editable image.
            if (!drawContext.IsTargetSet)
            {
                return;
            }

            if (drawContext.Target.editableImagePath != _path)
            {
                return;
            }

            drawContext.Target.ReplaceRootActiveLayerGroupWithInactiveLayerGroup(inactiveLayerGroup);
        }
    }
}
