/*
 * Holds exactly one synchronous or asynchronous history command, fixed by which constructor ran,
 * and routes every operation to it by switching on the stored CommandType. The Sync branches run
 * the inner call inline and turn its returned JobHandle or thrown exception into the same
 * onSuccess/onError callbacks that the async command receives, so callers drive both kinds through
 * one callback-style API. Merging only pairs commands of the same kind. Dispose forwards to the
 * wrapped command, so the inner command's lifetime ends with the wrapper.
 */
using System;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    ///     ISyncCommand または IAsyncCommand のいずれかを保有し、その振る舞いを薄くラップするクラス
    /// 
    ///     インターフェースではなく構造体にすれば追加アロケートも解消されるが、
    ///     GC 対象となるフィールドを持っているので、unsafe な実装方法しかないように思われる
    /// </summary>
    public sealed class AnyCommand<ContextType, ModelType>
        : IDisposable
    {
        /// <summary>
        /// Set once by a constructor. Only Sync and Async are ever assigned, and the value decides
        /// which of the two command fields below is non-null.
        /// </summary>
        private readonly CommandType type;
        private readonly ISyncCommand<ContextType, ModelType> syncCommand;
        private readonly IAsyncCommand<ContextType, ModelType> asyncCommand;

        public CommandType Type
        {
            get { return type; }
        }


        /// <summary>
        /// 反映済み、 <see cref="RestorationInfo"/> リストを登録済みであるかのフラグを返します。
        /// befor コンストラクタ が実行中の場合 false になります。
        /// </summary>
        public bool HadEffect
        {
            get
            {
                // Delegates to whichever command is held. The wrapper keeps no effect flag of its
                // own.
                switch (type)
                {
                    case CommandType.Sync: return SyncCommand.HadEffect;
                    case CommandType.Async: return AsyncCommand.HadEffect;
                    default: throw new InvalidOperationException($"Unknown CommandType: {type}");
                }
            }
        }


        /// <summary>
        /// <see cref="type"/> が <see cref="CommandType.Sync"/> の場合のみ使用可能です
        /// </summary>
        public ISyncCommand<ContextType, ModelType> SyncCommand
        {
            get
            {
                // The null check also catches a mismatch: a wrapper built with the async
                // constructor has a null syncCommand, so asking it for the sync command throws
                // here instead of returning null.
                if (type != CommandType.Sync || syncCommand == null)
                    throw new InvalidOperationException($"type is not CommandType.Sync: {type}");

                return syncCommand;
            }
        }


        /// <summary>
        /// <see cref="type"/> が <see cref="CommandType.Async"/> の場合のみ使用可能です
        /// </summary>
        public IAsyncCommand<ContextType, ModelType> AsyncCommand
        {
            get
            {
                if (type != CommandType.Async || asyncCommand == null)
                    throw new InvalidOperationException($"type is not CommandType.Async: {type}");

                return asyncCommand;
            }
        }

        public AnyCommand(ISyncCommand<ContextType, ModelType> syncCommand)
        {
            // Null is rejected so that the field chosen by type is never null, which the switch
            // branches below rely on when they call it without checks.
            if (syncCommand == null) throw new ArgumentNullException(nameof(syncCommand));

            this.type = CommandType.Sync;
            this.syncCommand = syncCommand;
        }


        public AnyCommand(IAsyncCommand<ContextType, ModelType> asyncCommand)
        {
            if (asyncCommand == null) throw new ArgumentNullException(nameof(asyncCommand));

            this.type = CommandType.Async;
            this.asyncCommand = asyncCommand;
        }


        /// <summary>
        /// Despite the name, the Sync case completes before this method returns: the JobHandle from
        /// ExecuteSync goes to onSuccess, or the exception goes to onError, never both.
        /// </summary>
        public void ExecuteAsync(
            ContextType context, ModelType model, IEventNotifier eventNotifier,
            Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError)
        {
            switch (type)
            {
                case CommandType.Sync:
                    Unity.Jobs.JobHandle jobHandle;
                    try
                    {
                        jobHandle = syncCommand.ExecuteSync(context, model, eventNotifier);
                    }
                    catch(Exception exception)
                    {
                        // break skips onSuccess, so a failed execution is reported only through
                        // onError.
                        onError(exception);
                        break;
                    }
                    // onSuccess runs outside the try, so an exception thrown by the callback
                    // itself propagates to the caller and is not reported to onError as a command
                    // failure.
                    onSuccess(jobHandle);
                    break;
                case CommandType.Async:
                    // The async command receives the callbacks directly and decides itself when to
                    // call them.
                    asyncCommand.ExecuteAsync(context, model, eventNotifier, onSuccess, onError);
                    break;
                default: throw new InvalidOperationException($"Unknown type: {type}");
            }
        }


        /// <summary>
        /// Only same-kind pairs reach the inner IsMergableWith, which is given the other wrapper's
        /// unwrapped command. A null other throws ArgumentNullException.
        /// </summary>
        public bool IsMergableWith(AnyCommand<ContextType, ModelType> other)
        {
            if (other == null) throw new ArgumentNullException(nameof(other));

            // 型不一致は比較しない
            if (type == CommandType.Sync && other.type == CommandType.Sync)
                return syncCommand.IsMergableWith(other.syncCommand);

            if (type == CommandType.Async && other.type == CommandType.Async)
                return asyncCommand.IsMergableWith(other.asyncCommand);

            return false;
        }


        public void MergeAndExecuteAsync(
            ContextType context, AnyCommand<ContextType, ModelType> command, ModelType model, IEventNotifier eventNotifier,
            Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError)
        {
            // An unmergeable pairing throws to the caller instead of going through onError. A null
            // command also throws here, through IsMergableWith.
            if (!IsMergableWith(command))
                throw new InvalidOperationException($"The command is not mergable with {command}");

            switch (type)
            {
                case CommandType.Sync:
                    Unity.Jobs.JobHandle jobHandle;
                    try
                    {
                        // The other wrapper's inner syncCommand is non-null here because
                        // IsMergableWith has just confirmed that both wrappers are Sync.
                        jobHandle = syncCommand.MergeAndExecuteSync(context, command.syncCommand, model, eventNotifier);
                    }
                    catch(Exception exception)
                    {
                        onError(exception);
                        break;
                    }
                    onSuccess(jobHandle);
                    break;
                case CommandType.Async:
                    asyncCommand.MergeAndExecuteAsync(context, command.asyncCommand, model, eventNotifier, onSuccess, onError);
                    break;
                default: throw new InvalidOperationException($"Unknown type: {type}");
            }
        }


        /// <summary>
        /// Same callback contract as ExecuteAsync: a Sync rollback finishes inline and calls
        /// exactly one of onSuccess or onError.
        /// </summary>
        public void RollBackAsync(
            ContextType context, ModelType model, IEventNotifier eventNotifier,
            Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError)
        {
            switch (type)
            {
                case CommandType.Sync:
                    Unity.Jobs.JobHandle jobHandle;
                    try
                    {
                        jobHandle = syncCommand.RollBackSync(context, model, eventNotifier);
                    }
                    catch(Exception exception)
                    {
                        onError(exception);
                        break;
                    }
                    onSuccess(jobHandle);
                    break;
                case CommandType.Async:
                    asyncCommand.RollBackAsync(context, model, eventNotifier, onSuccess, onError);
                    break;
                default: throw new InvalidOperationException($"Unknown type: {type}");
            }
        }


        /// <summary>
        /// Mirrors RollBackAsync in the forward direction. The Sync branch again keeps onSuccess
        /// outside the try.
        /// </summary>
        public void RollForwardAsync(
            ContextType context, ModelType model, IEventNotifier eventNotifier,
            Action<Unity.Jobs.JobHandle> onSuccess, Action<Exception> onError)
        {
            switch (type)
            {
                case CommandType.Sync:
                    Unity.Jobs.JobHandle jobHandle;
                    try
                    {
                        jobHandle = syncCommand.RollForwardSync(context, model, eventNotifier);
                    }
                    catch(Exception exception)
                    {
                        onError(exception);
                        break;
                    }
                    onSuccess(jobHandle);
                    break;
                case CommandType.Async:
                    asyncCommand.RollForwardAsync(context, model, eventNotifier, onSuccess, onError);
                    break;
                default: throw new InvalidOperationException($"Unknown type: {type}");
            }
        }


        /// <summary>
        /// Unlike the other operations there is no callback and no try, so an exception from the
        /// inner Flush propagates directly to the caller.
        /// </summary>
        public void Flush(ContextType context, ModelType model, IEventNotifier eventNotifier)
        {
            switch (type)
            {
                case CommandType.Sync:
                    syncCommand.Flush(context, model, eventNotifier);
                    break;
                case CommandType.Async:
                    asyncCommand.Flush(context, model, eventNotifier);
                    break;
                default: throw new InvalidOperationException($"Unknown type: {type}");
            }
        }

        public override string ToString()
        {
            switch (type)
            {
                case CommandType.Sync: return $"AnyCommand ({type}, {syncCommand})";
                case CommandType.Async: return $"AnyCommand ({type}, {asyncCommand})";
                default: return $"AnyCommand (Unknown type {type})";
            }
        }

        /// <summary>
        /// The wrapped command is disposed along with this wrapper. Unlike the other switches, an
        /// unknown type is ignored here instead of throwing.
        /// </summary>
        public void Dispose()
        {
            switch (type)
            {
                case CommandType.Sync:
                    syncCommand.Dispose();
                    break;
                case CommandType.Async:
                    asyncCommand.Dispose();
                    break;
            }
        }
    }
}
