/*
 * Paints a texture brush stroke into one raster layer stored as a tiled bitmap, with rendering
 * done as Unity jobs. ExecuteSync snapshots the layer and renders the first pointer event. While
 * the stroke is unfinished, TextureStrokeContinueCommand and TextureStrokeFinishCommand are merged
 * in, each completing the previous job before rendering again. Flush, or an undo that comes first,
 * completes rendering, marks the stroke finished and snapshots the result. Undo and redo then swap
 * whole before and after snapshots into the live draw target and the model. The brush and both
 * snapshots belong to this command and are released in Dispose.
 */
using System;
using Unity.Jobs;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Draw.Brush;
using CyveZo.Draw.BitmapFormat.RGBA8;
using CyveZo.Draw.TiledBitmap;

namespace CyveZo.Editing.History.Command
{
    // with TiledBitmap

    public sealed class TextureStrokeCommand<BrushParamType, StrokeParamType, PointType>
        : ISyncCommand<HistoryManagerContext, Model>, IDisposable
        where BrushParamType : struct, IBrushParam<StrokeParamType>
        where StrokeParamType : struct
        where PointType : struct
    {
        /// <summary>
        /// The memento starts empty. ExecuteSync fills the before snapshot, and Flush or the first
        /// RollBackSync fills the after snapshot.
        /// </summary>
        public TextureStrokeCommand(EditableImageRasterLayerPath path,
            Brush<DrawContext.TargetData, PixelType, BrushParamType, StrokeParamType, PointType> brush,
            BrushParamType brushParam, PointerEvent pointerEvent)
        {
            this.path = path;
            this.brush = brush;
            this.brushParam = brushParam;
            this.pointerEvent = pointerEvent;
            memento = new Memento();
            isFinished = false;
        }

        /// <summary>
        /// Reports an effect for every stroke, even one that changes no pixel.
        /// </summary>
        public bool
            HadEffect { get; } = true;

        /// <summary>
        /// The layer is live only when a draw target is set and holds this node; otherwise undo and
        /// redo update only the model.
        /// </summary>
        private bool IsTargetLayerActive(HistoryManagerContext context)
        {
            DrawContext drawContext = context.DrawContext;
            return drawContext.IsTargetSet && drawContext.Target.HasRasterLayer(path.NodeId);
        }

        /// <summary>
        /// Throws when the draw target belongs to another editable image, and returns null when
        /// that image lacks this node.
        /// </summary>
        private TiledBitmap<PixelType> GetTiledBitmapNullable(Context.HistoryManagerContext context)
        {
            DrawContext.TargetData target = context.DrawContext.Target;
            if (target.editableImagePath != path.EditableImagePath)
            {
                throw new InvalidOperationException(
                    $"Current target mismatch {target.editableImagePath} != {path.EditableImagePath}");
            }

            return target.GetTiledBitmap(path.NodeId);
        }

        /// <summary>
        /// Non-null variant for callers that must paint or snapshot.
        /// </summary>
        private TiledBitmap<PixelType> GetTiledBitmap(Context.HistoryManagerContext context)
        {
            TiledBitmap<PixelType> tiledBitmap = GetTiledBitmapNullable(context);
            if (tiledBitmap == null)
            {
                throw new InvalidOperationException("No node " + path.NodeId + " in current target");
            }

            return tiledBitmap;
        }

        /// <summary>
        /// Same target check as GetTiledBitmapNullable; callers pass a fresh snapshot so the
        /// memento keeps its own copy.
        /// </summary>
        private void MoveTiledBitmapIntoRasterLayer(HistoryManagerContext context, TiledBitmap<PixelType> tiledBitmap)
        {
            DrawContext.TargetData target = context.DrawContext.Target;
            if (target.editableImagePath != path.EditableImagePath)
            {
                throw new InvalidOperationException(
                    $"Current target mismatch {target.editableImagePath} != {path.EditableImagePath}");
            }

            target.MoveTiledBitmapIntoRasterLayer(path.NodeId, tiledBitmap);
        }


        /// <summary>
        /// Writes the draw target's current layer state back into the model.
        /// </summary>
        private void SynchronizeToInactive(HistoryManagerContext context, Model model)
        {
            context.DrawContext.Target.SynchronizeToInactive(model);
        }

        /// <summary>
        /// Stores the given bitmap into the model's layer group under this node.
        /// </summary>
        private void SetToInactive(Model model, TiledBitmap<PixelType> tiledBitmap)
        {
            model.GetEditableImage(path.EditableImagePath)
                .RootLayerGroup.SetRasterLayerWithActive(path.NodeId, tiledBitmap);
        }

        public JobHandle ExecuteSync(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            // A render job from an earlier call may still be running, so it is completed first and
            // the snapshot below sees finished pixels.
            lastJobHandle.Complete();

            TiledBitmap<PixelType> tiledBitmap = GetTiledBitmap(context);

            // Taken before the first pointer event is rendered, this is the state every undo
            // returns to.
            memento.OldTiledBitmap = tiledBitmap.CreateSnapshot();

            brush.AddPointerEvent(context.DrawContext.Target, pointerEvent);
            // Each render gets a new number from the context's revision counter.
            JobHandle renderingJobHandle =
                brush.Render(context.DrawContext.Target, tiledBitmap, brushParam,
                    context.RevisionCounter.GenerateNext());

            // The handle goes on the target for other code to wait on, and into lastJobHandle so
            // the next call here completes it first.
            context.DrawContext.Target.UpdateJobHandle = renderingJobHandle;
            lastJobHandle = renderingJobHandle;

            eventNotifier.NotifyNeedsUpdate(false, true);

            // The model is flagged as edited now, while the render may still be in progress.
            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;

            return renderingJobHandle;
        }

        /// <summary>
        /// Stroke continuations arrive only as IDependentSyncCommand, so no ISyncCommand merges.
        /// </summary>
        public bool IsMergableWith(ISyncCommand<HistoryManagerContext, Model> command)
        {
            return false;
        }

        public bool IsMergableWith(IDependentSyncCommand command)
        {
            // Once Flush or an undo has set isFinished, further continue or finish commands are
            // refused and can't render onto the bitmap again.
            return !isFinished && (command is TextureStrokeContinueCommand || command is TextureStrokeFinishCommand);
        }

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context,
            ISyncCommand<HistoryManagerContext, Model> command, Model model, IEventNotifier eventNotifier)
        {
            throw new InvalidOperationException(
                $"{nameof(TextureStrokeCommand<BrushParamType, StrokeParamType, PointType>)} is not mergable with any ISyncCommand");
        }

        public JobHandle MergeAndExecuteSync(HistoryManagerContext context, IDependentSyncCommand command, Model model,
            IEventNotifier eventNotifier)
        {
            // Completing the previous render before scheduling the next keeps at most one render
            // job of this stroke pending.
            lastJobHandle.Complete();

            TiledBitmap<PixelType> tiledBitmap = GetTiledBitmap(context);

            if (command is TextureStrokeContinueCommand continueCommand)
            {
                brush.AddPointerEvent(context.DrawContext.Target, continueCommand.pointerEvent);
                JobHandle renderingJobHandle = brush.Render(context.DrawContext.Target, tiledBitmap, brushParam,
                    context.RevisionCounter.GenerateNext());

                context.DrawContext.Target.UpdateJobHandle = renderingJobHandle;

                eventNotifier.NotifyNeedsUpdate(false, true);

                lastJobHandle = renderingJobHandle;

                return renderingJobHandle;
            }

            if (command is TextureStrokeFinishCommand finishCommand)
            {
                // The brush is finished before the last render, whose handle is returned as in a
                // continue step; isFinished still stays false until Flush or an undo.
                brush.Finish();

                JobHandle renderingJobHandle =
                    brush.Render(context.DrawContext.Target, tiledBitmap, brushParam,
                        context.RevisionCounter.GenerateNext());

                context.DrawContext.Target.UpdateJobHandle = renderingJobHandle;

                eventNotifier.NotifyNeedsUpdate(false, true);

                lastJobHandle = renderingJobHandle;

                return renderingJobHandle;
            }

            // Reached by any other dependent command type, which IsMergableWith would not have
            // admitted.
            throw new ArgumentException(
                $"{nameof(command)} ({command.GetType()}) is not mergable with {nameof(TextureStrokeCommand<BrushParamType, StrokeParamType, PointType>)}");
        }

        public JobHandle RollBackSync(HistoryManagerContext context, Model model,
            IEventNotifier eventNotifier)
        {
            if (memento.OldTiledBitmap == null)
            {
                throw new InvalidOperationException("OldTiledBitmap is null");
            }

            // Undo before Flush: the pending render is completed and the current pixels are saved
            // as the after snapshot so redo can restore them, and isFinished now blocks further
            // merges.
            if (!isFinished)
            {
                lastJobHandle.Complete();

                TiledBitmap<PixelType> tiledBitmap = GetTiledBitmap(context);

                isFinished = true;
                memento.NewTiledBitmap = tiledBitmap.CreateSnapshot();
            }

            // The live layer gets a fresh snapshot of the old bitmap, so the memento's copy stays
            // intact for later redo and undo cycles.
            if (IsTargetLayerActive(context))
            {
                TiledBitmap<PixelType> oldTiledBitmap = memento.OldTiledBitmap;
                MoveTiledBitmapIntoRasterLayer(context, oldTiledBitmap.CreateSnapshot());
            }

            SetToInactive(model, memento.OldTiledBitmap);

            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId,
                TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));

            // Nothing is scheduled, so the default handle is returned.
            return default;
        }

        public JobHandle RollForwardSync(HistoryManagerContext context, Model model,
            IEventNotifier eventNotifier)
        {
            // Redo needs the after snapshot, which exists only once Flush or an undo has set
            // isFinished.
            if (!isFinished)
            {
                throw new InvalidOperationException();
            }

            TiledBitmap<PixelType> newTiledBitmap = memento.NewTiledBitmap;
            if (newTiledBitmap == null)
            {
                throw new InvalidOperationException("NewTiledBitmap is null");
            }

            // Mirrors undo with the after snapshot: a fresh copy goes to the live layer if it is
            // active, and the stored one goes to the model.
            if (IsTargetLayerActive(context))
            {
                MoveTiledBitmapIntoRasterLayer(context, newTiledBitmap.CreateSnapshot());
            }

            SetToInactive(model, memento.NewTiledBitmap);

            model.MarkTransferableUpdatedSinceLastRevision(path.EditableImagePath.TransferableId);
            model.GetEditableImage(path.EditableImagePath).IsEdited = true;

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId,
                TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));

            return default;
        }

        public void Flush(HistoryManagerContext context, Model model, IEventNotifier eventNotifier)
        {
            // Completing the last job makes sure the after snapshot contains the whole stroke.
            lastJobHandle.Complete();

            isFinished = true;
            memento.NewTiledBitmap = GetTiledBitmap(context).CreateSnapshot();

            // After the snapshot, the draw target's state is pushed into the model so the model
            // matches the painted layer.
            SynchronizeToInactive(context, model);

            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableContentUpdated(path.EditableImagePath.TransferableId,
                TransferableContentType.Image, new EditableImageUpdatedEventArgs(path, null));
        }

        /// <summary>
        /// Releases the brush and both snapshots; the memento ignores repeated Dispose calls.
        /// </summary>
        public void Dispose()
        {
            brush.Dispose();
            memento.Dispose();
        }

        /// <summary>
        /// Both accessors throw after disposal, and the getters also throw while their snapshot is
        /// unset, so reading NewTiledBitmap before Flush or an undo fails immediately.
        /// </summary>
        private sealed class Memento : IDisposable
        {
            private bool isDisposed;
            private TiledBitmap<PixelType> oldTiledBitmap;

            public TiledBitmap<PixelType> OldTiledBitmap
            {
                get
                {
                    if (isDisposed)
                    {
                        throw new InvalidOperationException("Memento is already disposed");
                    }

                    if (oldTiledBitmap == null)
                    {
                        throw new InvalidOperationException("oldTiledBitmap is null");
                    }

                    return oldTiledBitmap;
                }
                set
                {
                    if (isDisposed)
                    {
                        throw new InvalidOperationException("Memento is already disposed");
                    }

                    oldTiledBitmap = value;
                }
            }

            private TiledBitmap<PixelType> newTiledBitmap;

            public TiledBitmap<PixelType> NewTiledBitmap
            {
                get
                {
                    if (isDisposed)
                    {
                        throw new InvalidOperationException("Memento is already disposed");
                    }

                    if (newTiledBitmap == null)
                    {
                        throw new InvalidOperationException("newTiledBitmap is null");
                    }

                    return newTiledBitmap;
                }
                set
                {
                    if (isDisposed)
                    {
                        throw new InvalidOperationException("Memento is already disposed");
                    }

                    newTiledBitmap = value;
                }
            }

            /// <summary>
            /// A second call returns early; otherwise each stored bitmap is disposed once and its
            /// reference cleared.
            /// </summary>
            public void Dispose()
            {
                if (isDisposed)
                {
                    return;
                }

                oldTiledBitmap?.Dispose();
                oldTiledBitmap = null;
                newTiledBitmap?.Dispose();
                newTiledBitmap = null;
                isDisposed = true;
            }
        }

        private readonly EditableImageRasterLayerPath path;
        private readonly Brush<DrawContext.TargetData, PixelType, BrushParamType, StrokeParamType, PointType> brush;
        private readonly BrushParamType brushParam;
        private readonly PointerEvent pointerEvent;

        private readonly Memento memento;
        private bool isFinished;
        /// <summary>
        /// Holds the default handle until the first render.
        /// </summary>
        private JobHandle lastJobHandle;
    }
}
