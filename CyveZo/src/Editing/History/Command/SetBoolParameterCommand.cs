/*
 * Undoable edit of bool parameters in one transferable group, using SetParameterCommand with
 * IBoolPath keys. GetParameter reads the current value, and SetParameter writes the new one and
 * reports the owning transferable's id. NotifyUpdate sends a group-level parameter event, then
 * turns the reported ids into BoolParameter content events.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetBoolParameterCommand : SetParameterCommand<IBoolPath, bool>
    {
        public SetBoolParameterCommand(string transferableGroupId, IEnumerable<KeyValuePair<IBoolPath, bool>> parameters, bool needsMarkUpdatedSinceLastRevision = false)
        : base(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision) { }

        protected override bool GetParameter(Model model, IBoolPath key)
        {
            return model.GetBoolParameter(TransferableGroupId, key);
        }

        protected override void SetParameter(Model model, IBoolPath key, bool value, out string updatedTransferableId)
        {
            // Called before the write so the owning transferable id is known for this key; the
            // element in the discarded out is not used.
            model.TransferableGroups[TransferableGroupId].GetBoolElement(key, out updatedTransferableId, out _);
            model.SetBoolParameter(TransferableGroupId, key, value);
        }

        protected override void NotifyUpdate(IEventNotifier eventNotifier, IEnumerable<string> updatedTransferableIds)
        {
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableGroupParameterUpdated(TransferableGroupId);
            // One BoolParameter event per id passed in; an empty sequence leaves only the two
            // notifications above.
            foreach (var updatedTransferableId in updatedTransferableIds)
                eventNotifier.NotifyTransferableContentUpdated(updatedTransferableId, TransferableContentType.BoolParameter);
        }

        public override string ToString()
            => $"{GetType()} ({TransferableGroupId}, {string.Join(", ", Parameters.Select(pair => $"({pair.Key}, {pair.Value})"))})";
    }
}
