namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// Which of the two command kinds an AnyCommand wraps.
    /// </summary>
    public enum CommandType
    {
        Sync,
        Async,
    }
}
