/*
 * Reorders the raster layers directly under an editable image's root layer group, with undo and
 * merging of later reorders. ExecuteSync saves the current child order in a Memento and applies
 * the requested order. It then marks the image's transferable as updated and the image as edited,
 * raises notifications, and refreshes the draw target if that target shows the same image. A merge
 * takes the newer order but keeps the first memento. RollBackSync and RollForwardSync reject a
 * null memento, so ExecuteSync must have run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetEditableImageRasterLayerOrderCommand : ISyncCommand<HistoryManagerContext, Model>
    {
        /// <summary>
        /// Always true, even when the requested order equals the current one.
        /// </summary>
        public bool HadEffect { get; } = true;

        private readonly EditableImagePath path;
        /// <summary>
        /// Not readonly because MergeAndExecuteSync replaces it with the merged command's order
        /// array.
        /// </summary>
        private EditableImageRasterLayerPath[] order;

        /// <summary>
        /// Null until ExecuteSync captures the order it is about to overwrite.
        /// </summary>
        private Memento memento;

        public SetEditableImageRasterLayerOrderCommand(EditableImagePath path, IEnumerable<EditableImageRasterLayerPath> order)
        {
            this.path = path;
            // Copied into an array so later changes to the caller's sequence don't change the
            // command.
            this.order = order.ToArray();
            memento = null;
        }

        public void Dispose()
        {
        }

        public JobHandle ExecuteSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            var editableImage = model.GetEditableImage(path);
            var rootLayerGroup = editableImage.RootLayerGroup;

            // This command assumes that every layer must be a RasterLayer
            if (rootLayerGroup.Children.Any(child => child.LayerTreeType != LayerTreeType.RasterLayer))
                throw new InvalidOperationException("This command assumes that every layer is a RasterLayer");

            // Each current child becomes a path built from this image and the child's node id, in
            // the group's present order. Every child was just checked to be a raster layer, so
            // this order can later be given back to ReorderRasterLayers.
            var previousOrder = rootLayerGroup.Children.Select(child => new EditableImageRasterLayerPath(path, child.NodeId)).ToArray();
            // Overwritten on each ExecuteSync, so it holds the order seen just before the latest
            // execution.
            memento = new Memento(previousOrder);

            rootLayerGroup.ReorderRasterLayers(order);

            model.MarkTransferableUpdatedSinceLastRevision(path.TransferableId);
            editableImage.IsEdited = true;

            NotifyEvents(eventNotifier);
            RecreateActiveEditableImage(context, rootLayerGroup);

            return default;
        }

        public bool IsMergableWith(ISyncCommand<HistoryManagerContext, Model> command)
        {
            // Only another reorder of the same image path merges; reorders of other images are not
            // mergeable.
            return command is SetEditableImageRasterLayerOrderCommand setEditableImageLayerOrderCommand && setEditableImageLayerOrderCommand.path == path;
        }

        public bool IsMergableWith(IDependentSyncCommand command) => false;

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, ISyncCommand<HistoryManagerContext, Model> command, Model model, IEventNotifier eventNotifier)
        {
            var editableImage = model.GetEditableImage(path);
            var rootLayerGroup = editableImage.RootLayerGroup;

            // The memento is left as it is, so undo after merging restores the order from before
            // the first command, not an intermediate one.
            order = ((SetEditableImageRasterLayerOrderCommand) command).order;
            rootLayerGroup.ReorderRasterLayers(order);

            model.MarkTransferableUpdatedSinceLastRevision(path.TransferableId);
            editableImage.IsEdited = true;

            NotifyEvents(eventNotifier);
            RecreateActiveEditableImage(context, rootLayerGroup);

            return default;
        }

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, IDependentSyncCommand command, Model model, IEventNotifier eventNotifier)
        {
            // IsMergableWith returns false for every dependent command, so this overload has no
            // merge to perform.
            throw new InvalidOperationException();
        }

        public JobHandle RollBackSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            // A null memento means ExecuteSync never ran, so there is no previous order to
            // restore.
            if (memento is null)
                throw new InvalidOperationException();

            var editableImage = model.GetEditableImage(path);
            var rootLayerGroup = editableImage.RootLayerGroup;

            rootLayerGroup.ReorderRasterLayers(memento.order);

            model.MarkTransferableUpdatedSinceLastRevision(path.TransferableId);
            editableImage.IsEdited = true;

            NotifyEvents(eventNotifier);
            RecreateActiveEditableImage(context, rootLayerGroup);

            return default;
        }

        public JobHandle RollForwardSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            if (memento is null)
                throw new InvalidOperationException();

            var editableImage = model.GetEditableImage(path);
            var rootLayerGroup = editableImage.RootLayerGroup;

            rootLayerGroup.ReorderRasterLayers(order);

            model.MarkTransferableUpdatedSinceLastRevision(path.TransferableId);
            editableImage.IsEdited = true;

            NotifyEvents(eventNotifier);
            RecreateActiveEditableImage(context, rootLayerGroup);

            return default;
        }

        public void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
        }

        private void NotifyEvents(IEventNotifier eventNotifier)
        {
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(path.TransferableId, TransferableContentType.Image);
        }

        /// <summary>
        /// Keeps an open draw target in step with the model. Nothing happens when no target is set
        /// or the target is a different image; otherwise the target's root active layer group is
        /// replaced from the reordered inactive group.
        /// </summary>
        private void RecreateActiveEditableImage(HistoryManagerContext context, InactiveLayerGroup inactiveLayerGroup)
        {
            var drawContext = context.DrawContext;
            if (!drawContext.IsTargetSet)
                return;

            if (drawContext.Target.editableImagePath != path)
                return;

            drawContext.Target.ReplaceRootActiveLayerGroupWithInactiveLayerGroup(inactiveLayerGroup);
        }

        private sealed class Memento
        {
            public readonly EditableImageRasterLayerPath[] order;

            public Memento(EditableImageRasterLayerPath[] order)
            {
                this.order = order;
            }
        }
    }
}
