/*
 * Contract for objects the editing Context notifies. Every callback receives the Context as
 * sender; group callbacks add the group id, and content updates add the transferable id, the
 * content type and event arguments.
 */
namespace CyveZo.Editing
{
    /// <summary>
    /// Receives the editing context's events. Listeners that report Disposed are skipped.
    /// </summary>
    public interface IEventListener
    {
        bool Disposed { get; }
        void OnHistoryStatusUpdated(Context sender);
        void OnCommandExecutionStatusUpdated(Context sender);
        void OnEditingModelModificationStatusUpdated(Context sender);
        void OnPickingModelModificationStatusUpdated(Context sender);
        void OnTransferableGroupListUpdated(Context sender);
        void OnTransferableGroupParameterUpdated(Context sender, string transferableGroupId);
        void OnTransferableContentUpdated(Context sender, string transferableId, TransferableContentType type, ITransferableContentUpdatedEventArgs eventArgs);
        void OnBaseContentUpdated(Context sender);
        void OnDrawContextUpdated(Context sender);
    }
}
