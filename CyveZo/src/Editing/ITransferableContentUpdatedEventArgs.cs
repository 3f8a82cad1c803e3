namespace CyveZo.Editing
{
    /// <summary>
    /// Marks the details that go with a transferable content update; listeners test the concrete
    /// type.
    /// </summary>
    public interface ITransferableContentUpdatedEventArgs
    {
    }
}
