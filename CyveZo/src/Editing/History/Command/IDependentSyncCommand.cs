using System;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// A command that is never recorded on its own: it only merges into the pending sync command
    /// (for example the continuation of a stroke).
    /// </summary>
    public interface IDependentSyncCommand : IDisposable
    {
    }
}
