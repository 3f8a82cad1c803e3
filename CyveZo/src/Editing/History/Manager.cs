/*
 * Keeps undo and redo history for commands that change a model. The newest command stays
 * "pending": it has run but is not yet in the undo list, and later commands that can merge with it
 * are folded into it. When a command arrives that cannot merge, or on redo or Flush, the pending
 * command is flushed and appended to the undo list if it had an effect. The oldest entries are
 * disposed once the list grows past maxHistoryCommands. Running a new command empties the redo
 * stack. A busy flag allows one execute, undo or redo at a time. Async results come back through
 * callbacks, and those callbacks log exceptions instead of throwing them.
 */
using System;
using System.Collections.Generic;
using Unity.Jobs;
using UnityEngine;
using CyveZo.Editing.History.Command;

namespace CyveZo.Editing.History
{
    public sealed class Manager<ContextType, ModelType> : IDisposable
    {
        public delegate void CommandExecutionStatusChangedEventHandler(bool isExecutingCommand);
        public event CommandExecutionStatusChangedEventHandler CommandExecutionStatusChanged;

        public delegate void HistoryStatusChangedEventHandler();
        
        private readonly bool useLogging;
        private readonly int maxHistoryCommands;
        /// <summary>
        /// A List rather than a Stack so the oldest entry at index 0 can be removed when the cap is
        /// exceeded. The newest entry is at the end.
        /// </summary>
        private readonly List<AnyCommand<ContextType, ModelType>> undoStack;
        private readonly Stack<AnyCommand<ContextType, ModelType>> redoStack;
        /// <summary>
        /// The command most recently executed or merged into. It is not yet in undoStack, and it
        /// alone makes CanUndo true when undoStack is empty.
        /// </summary>
        private AnyCommand<ContextType, ModelType> pendingCommand;
        private bool isExecutingCommand;

        public bool IsExecutingCommand
        {
            get => isExecutingCommand;
            private set
            {
                // The event fires only when the value actually changes. A handler that throws is
                // logged, and the new value still stands.
                if (value != isExecutingCommand)
                {
                    isExecutingCommand = value;
                    try
                    {
                        CommandExecutionStatusChanged?.Invoke(value);                        
                    }
                    catch (Exception exception)
                    {
                        Debug.LogException(exception);
                    }
                }
            }
        }
        /// <summary>
        /// Counts the pending command as well, so a single command that has just run can be undone
        /// before it is flushed.
        /// </summary>
        public bool CanUndo => pendingCommand != null || undoStack.Count >= 1;
        public bool CanRedo => redoStack.Count >= 1;

        public Manager(int maxHistoryCommands = 32, bool useLogging = true)
        {
            this.useLogging = true;
            this.maxHistoryCommands = maxHistoryCommands;
            undoStack = new List<AnyCommand<ContextType, ModelType>>();
            redoStack = new Stack<AnyCommand<ContextType, ModelType>>();
            pendingCommand = null;
        }

        private void SetIsExecuting()
        {
            IsExecutingCommand = true;
        }

        /// <summary>
        /// Clears the busy flag before any callback runs, so the callbacks may start another
        /// command. The history notification and onSuccess each have their own try block, so if one
        /// throws, the other still runs.
        /// </summary>
        private void HandleSuccess(Context.IEventNotifier eventNotifier, JobHandle jobHandle, Action<JobHandle> onSuccess)
        {
            IsExecutingCommand = false;
            try
            {
                eventNotifier.NotifyHistoryStatusUpdated();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }

            try
            {
                onSuccess(jobHandle);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Drops the pending command, so a failed execute or merge is never flushed into the undo
        /// list. After that, the busy flag is cleared and the callbacks run with the same isolation
        /// as on success.
        /// </summary>
        private void HandleError(Context.IEventNotifier eventNotifier, Exception e, Action<Exception> onError)
        {
            IsExecutingCommand = false;
            if (pendingCommand != null)
            {
                Log("Clearing pending command {0} due to failure: {1}", pendingCommand, e);
                pendingCommand = null;
            }

            try
            {
                eventNotifier.NotifyHistoryStatusUpdated();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
            
            try
            {
                onError(e);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// When busy, this reports through onError instead of throwing. Otherwise it runs the
        /// command as a new pending command, merges it into the current pending one, or flushes the
        /// current one and replaces it.
        /// </summary>
        public void ExecuteCommandAsync(ContextType context, IAsyncCommand<ContextType, ModelType> asyncCommand,
            ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError)
        {
            if (IsExecutingCommand)
            {
                try
                {
                    onError(new InvalidOperationException("Already executing command"));
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }

                return;
            }
            // The redo stack is cleared, and its commands disposed, before the command is tried,
            // so a later failure does not bring back the discarded redo entries.
            ClearRedoStack();

            var anyCommand = new AnyCommand<ContextType, ModelType>(asyncCommand);
            if (pendingCommand == null)
            {
                pendingCommand = anyCommand;
                Log("Execute: {0}", asyncCommand);
                SetIsExecuting();
                asyncCommand.ExecuteAsync(context, model, eventNotifier, jobHandle =>
                {
                    HandleSuccess(eventNotifier, jobHandle, onSuccess);
                }, exception =>
                {
                    HandleError(eventNotifier, exception, onError);
                });
            }
            else if (pendingCommand.IsMergableWith(anyCommand))
            {
                SetIsExecuting();
                pendingCommand.MergeAndExecuteAsync(context, anyCommand, model, eventNotifier, jobHandle =>
                {
                    // The pending command has taken in the new one, so the wrapper is disposed
                    // whether the merge succeeds or fails.
                    anyCommand.Dispose();
                    HandleSuccess(eventNotifier, jobHandle, onSuccess);
                }, exception =>
                {
                    anyCommand.Dispose();
                    HandleError(eventNotifier, exception, onError);
                });
            }
            else
            {
                Log("FlushPending: {0}", pendingCommand);
                // The old pending command is flushed synchronously before the new one starts, and
                // it is dropped without being recorded if it had no effect.
                PushToUndoStackIfHadEffectWithFlush(pendingCommand, context, model, eventNotifier);

                // The new command becomes pending before it runs, so HandleError can drop it if it
                // fails.
                pendingCommand = anyCommand;
                Log("RollForward: {0}", asyncCommand);
                SetIsExecuting();
                asyncCommand.ExecuteAsync(context, model, eventNotifier, jobHandle =>
                {
                    HandleSuccess(eventNotifier, jobHandle, onSuccess);
                }, exception =>
                {
                    HandleError(eventNotifier, exception, onError);
                });
            }
        }

        /// <summary>
        /// Runs immediately and returns the command's JobHandle. The busy flag is never set here.
        /// It throws instead of calling back when an async operation is still running.
        /// </summary>
        public JobHandle ExecuteCommandSync(ContextType context, ISyncCommand<ContextType, ModelType> syncCommand,
            ModelType model, Context.IEventNotifier eventNotifier)
        {
            if (IsExecutingCommand)
            {
                throw new InvalidOperationException("Already executing command");
            }

            ClearRedoStack();

            var anyCommand = new AnyCommand<ContextType, ModelType>(syncCommand);
            JobHandle handle;
            if (pendingCommand == null)
            {
                pendingCommand = anyCommand;
                Log("Execute: {0}", syncCommand);
                handle = syncCommand.ExecuteSync(context, model, eventNotifier);
            }
            else if (pendingCommand.IsMergableWith(anyCommand) && pendingCommand.Type == CommandType.Sync)
            {
                handle = pendingCommand.SyncCommand.MergeAndExecuteSync(context, syncCommand, model, eventNotifier);
                // The merged command is disposed once the pending command has absorbed it.
                syncCommand.Dispose();
            }
            else
            {
                Log("FlushPending: {0}", pendingCommand);
                PushToUndoStackIfHadEffectWithFlush(pendingCommand, context, model, eventNotifier);

                pendingCommand = anyCommand;
                handle = syncCommand.ExecuteSync(context, model, eventNotifier);
                Log("RollForward: {0}", syncCommand);
            }
            
            try
            {
                eventNotifier.NotifyHistoryStatusUpdated();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
            return handle;
        }

        /// <summary>
        /// Runs the same checks as ExecuteDependentSyncCommand, in the same order, and returns
        /// false where that method would throw.
        /// </summary>
        public bool CanExecuteDependentSyncCommand(IDependentSyncCommand command)
        {
            if (IsExecutingCommand)
            {
                return false;
            }

            if (pendingCommand == null)
            {
                return false;
            }

            if (pendingCommand.Type != CommandType.Sync)
            {
                return false;
            }

            if (!pendingCommand.SyncCommand.IsMergableWith(command))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// A dependent command can only merge into a pending sync command. It never becomes pending
        /// itself, does not clear the redo stack and sends no history notification.
        /// </summary>
        public JobHandle ExecuteDependentSyncCommand(ContextType context, IDependentSyncCommand command,
            ModelType model, Context.IEventNotifier eventNotifier)
        {
            if (IsExecutingCommand)
            {
                throw new InvalidOperationException("Already excuting command");
            }

            if (pendingCommand == null)
            {
                throw new InvalidOperationException("No pending command");
            }

            if (pendingCommand.Type != CommandType.Sync)
            {
                throw new InvalidOperationException(
                    $"Unable to merge dependent sync command ({command}) to async command ({pendingCommand})");
            }

            var pending = pendingCommand.SyncCommand;
            if (!pending.IsMergableWith(command))
            {
                throw new InvalidOperationException(
                    $"Pending command {pendingCommand} is not mergable with {command}");
            }

            var handle = pending.MergeAndExecuteSync(context, command, model, eventNotifier);
            command.Dispose();
            return handle;
        }

        /// <summary>
        /// Precondition CanUndo: with no pending command and an empty undoStack, PopFromUndoStack
        /// reads index -1 and throws ArgumentOutOfRangeException.
        /// </summary>
        public void UndoAsync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError)
        {
            if (IsExecutingCommand)
            {
                try
                {
                    onError(new InvalidOperationException("Already executing command"));                    
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }

                return;
            }

            AnyCommand<ContextType, ModelType> nextFirst;
            if (pendingCommand != null)
            {
                // pendingCommand is cleared before Flush, so the pending command is committed and
                // then rolled back without ever going into undoStack.
                nextFirst = pendingCommand;
                pendingCommand = null;
                nextFirst.Flush(context, model, eventNotifier);
                Log("UndoPending: {0}", nextFirst);
            }
            else
            {
                nextFirst = PopFromUndoStack();
                Log("UndoStack: {0}", nextFirst);
            }
            // Pushed onto redo before the rollback finishes. If the rollback fails, the entry
            // stays on the redo stack.
            redoStack.Push(nextFirst);

            SetIsExecuting();
            nextFirst.RollBackAsync(context, model, eventNotifier, jobHandle =>
            {
                HandleSuccess(eventNotifier, jobHandle, onSuccess);            
            }, exception =>
            {
                HandleError(eventNotifier, exception, onError);            
            });
        }

        public void RedoAsync(ContextType context, ModelType model, Context.IEventNotifier eventNotifier, Action<JobHandle> onSuccess, Action<Exception> onError)
        {           
            if (IsExecutingCommand)
            {
                try
                {
                    onError(new InvalidOperationException("Already executing command"));                    
                }
                catch (Exception exception)
                {
                    Debug.LogException(exception);
                }
                
                return;
            }


            // The pending command is committed first, so it sits under the redone command in
            // undoStack.
            if (pendingCommand != null)
            {
                Log("FlushPending: {0}", pendingCommand);
                PushToUndoStackIfHadEffectWithFlush(pendingCommand, context, model, eventNotifier);
                pendingCommand = null;
            }

            // Precondition CanRedo: Stack.Pop throws InvalidOperationException when the stack is
            // empty.
            var command = redoStack.Pop();
            // Redo entries were flushed when they first left the pending slot, so they go back
            // onto undoStack without another flush and without a HadEffect check.
            PushToUndoStackWithoutFlush(command);

            Log("Redo: {0}", command);            
            SetIsExecuting();
            command.RollForwardAsync(context, model, eventNotifier, jobHandle =>
            {
                HandleSuccess(eventNotifier, jobHandle, onSuccess);            
            }, exception =>
            {
                HandleError(eventNotifier, exception, onError);            
            });
        }

        public bool CanCancelLastSyncCommand => pendingCommand != null && pendingCommand.Type == CommandType.Sync;

        /// <summary>
        /// Rolls back the pending sync command synchronously. pendingCommand stays set and no
        /// history notification is sent.
        /// </summary>
        public JobHandle CancelLastSyncCommand(ContextType context, ModelType model, Context.IEventNotifier eventNotifier)
        {
            if (pendingCommand == null)
            {
                throw new InvalidOperationException("No pending command");
            }

            if (pendingCommand.Type != CommandType.Sync)
            {
                throw new InvalidOperationException($"Pending command is not sync command {pendingCommand}");
            }

            return pendingCommand.SyncCommand.RollBackSync(context, model, eventNotifier);
        }

        /// <summary>
        /// Throws while busy. Otherwise it disposes the pending command and every undo and redo
        /// entry, then notifies even if the history was already empty.
        /// </summary>
        public void Clear(Context.IEventNotifier eventNotifier)
        {
            if (IsExecutingCommand)
            {
                throw new InvalidOperationException("Already executing command");
            }

            Log("Clear");
            pendingCommand?.Dispose();
            pendingCommand = null;            
            ClearUndoStack();
            ClearRedoStack();
            try
            {
                eventNotifier.NotifyHistoryStatusUpdated();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Commits the pending command to undoStack, or disposes it if it had no effect. The
        /// notification is sent even when nothing was pending.
        /// </summary>
        public void Flush(ContextType context, ModelType model, Context.IEventNotifier eventNotifier)
        {
            if (IsExecutingCommand)
            {
                throw new InvalidOperationException("Already executing command");
            }

            if (pendingCommand != null)
            {
                Log("FlushPending: {0}", pendingCommand);
                PushToUndoStackIfHadEffectWithFlush(pendingCommand, context, model, eventNotifier);
                pendingCommand = null;
            }

            try
            {
                eventNotifier.NotifyHistoryStatusUpdated();
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }

        /// <summary>
        /// Each command is disposed before the list is emptied, because removing the references
        /// would otherwise skip disposal.
        /// </summary>
        void ClearUndoStack()
        {
            foreach (var command in undoStack)
            {
                command.Dispose();
            }

            undoStack.Clear();
        }

        void ClearRedoStack()
        {
            foreach (var command in redoStack)
            {
                command.Dispose();
            }

            redoStack.Clear();
        }

        /// <summary>
        /// Removes and returns the newest entry, which is at the end of the list. An empty list
        /// throws.
        /// </summary>
        private AnyCommand<ContextType, ModelType> PopFromUndoStack()
        {
            var last = undoStack.Count - 1;
            var command = undoStack[last];
            undoStack.RemoveAt(last);
            return command;
        }

        private void PushToUndoStackIfHadEffectWithFlush(AnyCommand<ContextType, ModelType> command,
            ContextType context, ModelType model, Context.IEventNotifier eventNotifier)
        {
            // A command with no effect is neither flushed nor recorded; it is disposed here.
            if (!command.HadEffect)
            {
                command.Dispose();
                return;
            }

            command.Flush(context, model, eventNotifier);
            undoStack.Add(command);
            // The check is "greater than", so the list holds up to maxHistoryCommands entries.
            // With the default of 32, the 33rd push disposes and removes index 0.
            if (undoStack.Count > maxHistoryCommands)
            {
                undoStack[0].Dispose();
                undoStack.RemoveAt(0);
            }
        }

        /// <summary>
        /// Same cap as the flushing push, but the caller must pass a command that has already been
        /// flushed.
        /// </summary>
        private void PushToUndoStackWithoutFlush(AnyCommand<ContextType, ModelType> command)
        {
            undoStack.Add(command);
            if (undoStack.Count > maxHistoryCommands)
            {
                undoStack[0].Dispose();
                undoStack.RemoveAt(0);
            }
        }

        void Log(string format, params object[] args)
        {
            if (!useLogging)
            {
                return;
            }

            // The format string is placed after a colored prefix, and its {0} placeholders are
            // then filled from args by LogFormat.
            UnityEngine.Debug.LogFormat($"<color=green>[HistoryManager]</color> {format}", args);
        }

        /// <summary>
        /// Same cleanup as Clear, but it does not check the busy flag and sends no notification.
        /// </summary>
        public void Dispose()
        {
            pendingCommand?.Dispose();
            pendingCommand = null;
            ClearUndoStack();
            ClearRedoStack();
        }
    }
}
