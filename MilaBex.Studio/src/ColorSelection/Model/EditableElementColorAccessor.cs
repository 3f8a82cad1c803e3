/*
 * Reads and writes color parameters in an engine's transferable groups for one color choice. Each
 * accessor holds the keys to set, the subset of them that takes the new color, and an optional
 * bool flag key that disables the choice. Both reads and writes start from the first set key that
 * is also modifiable and whose group exists. Writes then bundle every present set key into one
 * SetMultipleGroupColorParameterCommand: modifiable keys get the new color and the others get
 * their current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MilaBex.Studio.Engine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;
using CyveZo.Editing.History.Command;
using CyveZo.Editing.Query;
using Color = UnityEngine.Color;

namespace MilaBex.Studio.ColorSelection.Model
{
    public sealed class EditableElementColorAccessor : IColorAccessor
    {
        /// <summary>
        /// Order matters: the first entry that is also in _keysToModify and whose group exists
        /// decides which value Get reads and which group id the command is issued for.
        /// </summary>
        private readonly TransferableGroupTypeAndKey[] _keysToSet;
        /// <summary>
        /// Membership decides whether Set writes the new color or writes back the current value.
        /// Lookups rely on TransferableGroupTypeAndKey equality.
        /// </summary>
        private readonly HashSet<TransferableGroupTypeAndKey> _keysToModify;
        /// <summary>
        /// Null means no flag, and availability then depends only on some modifiable key's group
        /// being present.
        /// </summary>
        private readonly TransferableGroupTypeAndKey _disableFlagKey;

        private EditableElementColorAccessor(IEnumerable<TransferableGroupTypeAndKey> keysToSet,
            IEnumerable<TransferableGroupTypeAndKey> keysToModify, TransferableGroupTypeAndKey disableFlagKey)
        {
            _keysToSet = keysToSet.ToArray();
            _keysToModify = new HashSet<TransferableGroupTypeAndKey>(keysToModify);
            _disableFlagKey = disableFlagKey;

            // Both sequences must be non-empty. With an empty keysToModify, GetTransferableGroupId
            // could never find a key to read.
            if (_keysToSet.Length == 0)
                throw new ArgumentException("The length of keysToSet is zero");
            if(_keysToModify.Count == 0)
                throw new ArgumentException("The length of keysToModify is zero");
        }

        /// <summary>
        /// The single key is both set and modified. A null disableFlagKey gives a null flag rather
        /// than a key.
        /// </summary>
        public static EditableElementColorAccessor Create(string transferableGroupType, string keyToModify, string disableFlagKey)
        {
            return new EditableElementColorAccessor(new[]
            {
                new TransferableGroupTypeAndKey(transferableGroupType, keyToModify),
            }, new[]
            {
                new TransferableGroupTypeAndKey(transferableGroupType, keyToModify),
            }, disableFlagKey != null ? new TransferableGroupTypeAndKey(transferableGroupType, disableFlagKey) : null);
        }

        public static EditableElementColorAccessor Create(string transferableGroupType, IEnumerable<string> keysToModify, string disableFlagKey)
        {
            var keys = keysToModify.Select(key => new TransferableGroupTypeAndKey(transferableGroupType, key)).ToArray();
            return new EditableElementColorAccessor(keys, keys, disableFlagKey != null ? new TransferableGroupTypeAndKey(transferableGroupType, disableFlagKey) : null);
        }

        public static EditableElementColorAccessor Create(string transferableGroupType, IEnumerable<string> keysToSet, IEnumerable<string> keysToModify, string disableFlagKey)
        {
            // These stay deferred LINQ queries until the constructor materializes them with
            // ToArray and the HashSet.
            var keyToSet = keysToSet.Select(key => new TransferableGroupTypeAndKey(transferableGroupType, key));
            var keyToModify = keysToModify.Select(key => new TransferableGroupTypeAndKey(transferableGroupType, key));
            return new EditableElementColorAccessor(keyToSet, keyToModify, disableFlagKey != null ? new TransferableGroupTypeAndKey(transferableGroupType, disableFlagKey) : null);
        }

        public static EditableElementColorAccessor Create(IEnumerable<TransferableGroupTypeAndKey> keysToSet,
            IEnumerable<TransferableGroupTypeAndKey> keysToModify, TransferableGroupTypeAndKey disableFlagKey)
        {
            return new EditableElementColorAccessor(keysToSet, keysToModify, disableFlagKey);
        }

        /// <summary>
        /// With a flag, the choice is available only if the flag's group exists and its bool is
        /// false; the color keys' groups are not checked. Without a flag, it needs any modifiable
        /// key's group to exist.
        /// </summary>
        public bool GetIsAvailable(MilaBex.Studio.Engine.Model engine)
        {
            if(_disableFlagKey == null)
                return GetTransferableGroupId(engine) != null;

            var transferableGroupId = engine.Context.GetTransferableGroupIdOfType(_disableFlagKey.TransferableGroupType);
            if(transferableGroupId == null) return false;

            return engine.Context.ExecuteSyncQuery(
                new GetBoolParameterQuery(transferableGroupId, new BoolPath(_disableFlagKey.Key)))== false;
        }

        /// <summary>
        /// Returns black when no modifiable key's group exists, so callers cannot tell that case
        /// from a stored black.
        /// </summary>
        public Color Get(MilaBex.Studio.Engine.Model engine)
        {
            var transferableGroupIdAndKey = GetTransferableGroupId(engine);
            if(transferableGroupIdAndKey == null)
                return Color.black;

            var (transferableGroupId, key) = transferableGroupIdAndKey.Value;
            return engine.Context.GetColorParameter(transferableGroupId, new ColorPath(key.Key));
        }

        public void Set(MilaBex.Studio.Engine.Model engine, Color color)
        {
            var transferableGroupIdAndKey = GetTransferableGroupId(engine);
            if(transferableGroupIdAndKey == null)
                return;

            var (transferableGroupId, _) = transferableGroupIdAndKey.Value;
            // Keys whose group is absent are dropped. The query is deferred, so group lookups and
            // current-value reads happen only when the sequence is enumerated.
            var parameters = _keysToSet.Where(key => engine.Context.GetTransferableGroupIdOfType(key.TransferableGroupType) != null).Select(key =>
            {
                var groupId = engine.Context.GetTransferableGroupIdOfType(key.TransferableGroupType);
                return new KeyValuePair<TransferableGroupIdAndPath<IColorPath>, Color>(
                    new TransferableGroupIdAndPath<IColorPath>(groupId, new ColorPath(key.Key)),
                    _keysToModify.Contains(key) ? color : engine.Context.GetColorParameter(groupId, new ColorPath(key.Key)));
            });
            // The command is addressed to the group found by GetTransferableGroupId even when
            // parameters span other groups, as the grouped skin accessors do.
            var command = new SetMultipleGroupColorParameterCommand(transferableGroupId, parameters, false);
            engine.Context.ExecuteSyncCommand(command);
        }

        /// <summary>
        /// Returns the group id and key of the first set key that is modifiable and present, or
        /// null when none qualifies. For skin accessors, this picks the primary group's key first.
        /// </summary>
        private (string transferableGroupId, TransferableGroupTypeAndKey Key)? GetTransferableGroupId(MilaBex.Studio.Engine.Model engine)
        {
            foreach (var key in _keysToSet)
            {
                if(_keysToModify.Contains(key) == false) continue;
                var transferableGroupId = engine.Context.GetTransferableGroupIdOfType(key.TransferableGroupType);
                if(transferableGroupId != null)
                    return (transferableGroupId, key);
            }

            return null;
        }
    }
}
