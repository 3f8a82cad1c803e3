/*
 * Generic undoable command that writes a set of keyed parameter values into the model, remembers
 * what it overwrote, and can absorb a later command of the same kind so a run of edits undoes as
 * one step. The constructor copies keys and new values. The first RollForwardSync reads every
 * key's current value through GetParameter into oldValues. All later roll-forwards, roll-backs and
 * merges write through SetParameter, optionally mark the group as updated since the last revision,
 * and end with NotifyUpdate. Roll-back and both merge methods throw until a roll-forward has
 * captured oldValues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public abstract class SetParameterCommand<K, V> : LegacySyncCommandBase
    {
        protected string TransferableGroupId => transferableGroupId;
        /// <summary>
        /// Read-only view of the new values, so subclasses can list keys or format text without
        /// changing what is replayed.
        /// </summary>
        protected IReadOnlyDictionary<K, V> Parameters => newValues;

        private string transferableGroupId;
        /// <summary>
        /// Null until the first RollForwardSync. It then holds the undo snapshot and is never
        /// refreshed, including by merges.
        /// </summary>
        private Dictionary<K, V> oldValues;
        private Dictionary<K, V> newValues;
        private bool needsMarkUpdatedSinceLastRevision;

        public SetParameterCommand(
            string transferableGroupId,
            IEnumerable<KeyValuePair<K, V>> parameters,
            bool needsMarkUpdatedSinceLastRevision)
        {
            this.transferableGroupId = transferableGroupId;
            oldValues = null;
            // ToDictionary throws on a duplicate or null key, so each key may appear only once in
            // the input.
            newValues = parameters.ToDictionary((pair) => pair.Key, (pair) => pair.Value);
            this.needsMarkUpdatedSinceLastRevision = needsMarkUpdatedSinceLastRevision;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // oldValues is filled only by RollForwardSync, so undoing a command that never ran is
            // refused.
            if (oldValues == null)
            {
                throw new InvalidOperationException();
            }
            var updatedTransferableIds = new List<string>();
            foreach (var pair in oldValues)
            {
                // The restored values go through the same SetParameter hook as forward writes, so
                // subclasses report touched transferables the same way in both directions.
                SetParameter(model, pair.Key, pair.Value, out var updatedTransferableId);
                updatedTransferableIds.Add(updatedTransferableId);
            }
            if (needsMarkUpdatedSinceLastRevision)
            {
                model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroupId);
            }
            NotifyUpdate(eventNotifier, updatedTransferableIds);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // The snapshot is taken only on the first run, so a redo after an undo keeps the
            // values from before the command was first applied.
            if (oldValues == null)
            {
                oldValues = new Dictionary<K, V>();
                foreach (K key in newValues.Keys)
                {
                    // Every old value is read before any new value is written below.
                    V value = GetParameter(model, key);
                    oldValues.Add(key, value);
                }
            }
            var updatedTransferableIds = new List<string>();
            foreach (var pair in newValues)
            {
                SetParameter(model, pair.Key, pair.Value, out var updatedTransferableId);
                updatedTransferableIds.Add(updatedTransferableId);
            }
            if (needsMarkUpdatedSinceLastRevision)
            {
                model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroupId);
            }
            NotifyUpdate(eventNotifier, updatedTransferableIds);
            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merging is only considered once this command has run and holds its snapshot.
            if (oldValues == null)
            {
                throw new InvalidOperationException();
            }
            if (!(command is SetParameterCommand<K, V> other))
            {
                return false;
            }
            // The exact runtime type must match, so two subclasses sharing K and V never merge.
            // The group id must match too.
            if (GetType() != other.GetType() || transferableGroupId != other.transferableGroupId)
            {
                return false;
            }
            // Equal counts plus every other key being present here means equal key sets. For
            // example, {a,b} against {a,c} fails at c, and {a} against {a,b} fails on the count.
            if (other.newValues.Count != newValues.Count)
            {
                return false;
            }
            foreach (K key in other.newValues.Keys)
            {
                if (!newValues.ContainsKey(key))
                {
                    return false;
                }
            }
            return true;
        }

        protected override bool MergeAndRollForwardSync(
            RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (oldValues == null)
            {
                throw new InvalidOperationException();
            }
            if (!(command is SetParameterCommand<K, V> other))
            {
                throw new InvalidOperationException();
            }
            if (GetType() != other.GetType())
            {
                throw new InvalidOperationException();
            }
            if (other.newValues.Count != newValues.Count)
            {
                throw new InvalidOperationException();
            }
            // Only the new values are replaced. oldValues keeps the first command's snapshot, so
            // undoing the merged step returns to the state before the whole run.
            newValues = other.newValues.ToDictionary((pair) => pair.Key, (pair) => pair.Value);
            var updatedTransferableIds = new List<string>();
            foreach (var pair in newValues)
            {
                SetParameter(model, pair.Key, pair.Value, out var updatedTransferableId);
                updatedTransferableIds.Add(updatedTransferableId);
            }
            if (needsMarkUpdatedSinceLastRevision)
            {
                model.MarkTransferableGroupUpdatedSinceLastRevision(transferableGroupId);
            }
            NotifyUpdate(eventNotifier, updatedTransferableIds);
            return true;
        }
        protected abstract V GetParameter(Model model, K key);
        /// <summary>
        /// Implementations must also report which transferable the key belongs to. Ids are gathered
        /// in dictionary order, one per key, and passed to NotifyUpdate.
        /// </summary>
        protected abstract void SetParameter(Model model, K key, V value, out string updatedTransferableId);
        protected abstract void NotifyUpdate(Context.IEventNotifier eventNotifier, IEnumerable<string> updatedTransferableIds);
    }
}
