/*
 * Single-callback listener interfaces for engine events. Group-list and history updates carry no
 * data. Skeleton updates pass a read-only string-keyed map of transform matrices, and model-update
 * completion passes the updater's event args. Transferable content updates pass the id, content
 * type and args. Base-content and draw-context updates pass the editing Context.
 */
using System.Collections.Generic;
using CyveZo.Common.Types;
using CyveZo.Editing;

namespace MilaBex.Studio.Engine
{
    public interface ITransferableGroupListUpdatedEventListener
    {
        void OnTransferableGroupListUpdated();
    }

    public interface ISkeletonUpdatedEventListener
    {
        void OnSkeletonUpdated(IReadOnlyDictionary<string, TransformMatrix> skeleton);
    }

    public interface IModelUpdateCompleteEventListener
    {
        void OnModelUpdateComplete(Component.CyveZoModelUpdater.ModelUpdateCompleteEventArgs args);
    }

    public interface ITransferableContentUpdatedEventListener
    {
        void OnTransferableContentUpdated(string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs);
    }

    public interface IHistoryStatusUpdatedEventListener
    {
        void OnHistoryStatusUpdated();
    }

    public interface IBaseContentUpdatedEventListener
    {
        void OnBaseContentUpdated(Context context);
    }

    public interface IDrawContextUpdatedEventListener
    {
        void OnDrawContextUpdated(Context context);
    }
}
