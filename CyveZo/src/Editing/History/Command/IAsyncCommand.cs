/*
 * Contract for an undoable command whose work finishes asynchronously. Execute, merge-and-execute,
 * roll back and roll forward each take the context, model and event notifier. Each ends by passing
 * a Unity JobHandle to onSuccess or an exception to onError. IsMergableWith tells whether
 * MergeAndExecuteAsync may fold a later command into this one. Flush takes no callbacks.
 */
using System;
using Unity.Jobs;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// An undoable command that reports its end through exactly one of the two callbacks.
    /// </summary>
    public interface IAsyncCommand<ContextType, ModelType> : IDisposable
    {
        bool HadEffect { get; }
        void ExecuteAsync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError);
        bool IsMergableWith(IAsyncCommand<ContextType, ModelType> command);
        void MergeAndExecuteAsync(ContextType context, IAsyncCommand<ContextType, ModelType> command, ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError);
        void RollBackAsync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError);
        void RollForwardAsync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError);
        void Flush(ContextType context, ModelType model, Context.IEventNotifier eventNotifier);
    }
}
