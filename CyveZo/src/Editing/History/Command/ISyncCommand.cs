using System;
using Unity.Jobs;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// An undoable command that runs on the calling thread. The returned job handle covers any
    /// work it scheduled; the caller completes it.
    /// </summary>
    public interface ISyncCommand<ContextType, ModelType> : IDisposable
    {
        bool HadEffect { get; }
        JobHandle ExecuteSync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier);
        bool IsMergableWith(ISyncCommand<ContextType, ModelType> command);
        bool IsMergableWith(IDependentSyncCommand command);
        JobHandle MergeAndExecuteSync(ContextType context, ISyncCommand<ContextType, ModelType> command, ModelType model, Context.IEventNotifier eventNotifier);
        JobHandle MergeAndExecuteSync(ContextType context, IDependentSyncCommand command, ModelType model, Context.IEventNotifier eventNotifier);
        JobHandle RollBackSync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier);
        JobHandle RollForwardSync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier);
        void Flush(ContextType context, ModelType model, Context.IEventNotifier eventNotifier);
    }
}
