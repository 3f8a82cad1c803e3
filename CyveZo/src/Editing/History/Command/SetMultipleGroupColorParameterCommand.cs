/*
 * Applies a batch of color values, each keyed by a transferable group id and a color path, as one
 * undoable edit by supplying the read, write and notify hooks of the generic parameter command.
 * Reads and writes go through the model's color-parameter accessors. Before each write, the
 * group's color element is looked up only to learn which transferable owns that path, and the base
 * class collects those ids and hands them to the notification step.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetMultipleGroupColorParameterCommand :
        SetParameterCommand<TransferableGroupIdAndPath<IColorPath>, Color>
    {
        public SetMultipleGroupColorParameterCommand(
            string transferableGroupId,
            IEnumerable<KeyValuePair<TransferableGroupIdAndPath<IColorPath>, Color>> parameters,
            bool needsMarkUpdatedSinceLastRevision = false)
            : base(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision)
        {
        }

        protected override Color GetParameter(Model model, TransferableGroupIdAndPath<IColorPath> key)
        {
            return model.GetColorParameter(key.TransferableGroupId, key.Path);
        }

        protected override void SetParameter(
            Model model, TransferableGroupIdAndPath<IColorPath> key, Color value, out string updatedTransferableId)
        {
            // Only the transferable id output is kept and the second output is discarded. The
            // lookup runs before the write because SetColorParameter reports nothing about which
            // transferable it touched.
            model.TransferableGroups[key.TransferableGroupId].GetColorElement(key.Path, out updatedTransferableId, out _);
            model.SetColorParameter(key.TransferableGroupId, key.Path, value);
        }

        protected override void NotifyUpdate(Context.IEventNotifier eventNotifier, IEnumerable<string> updatedTransferableIds)
        {
            // Group and transferable notifications follow; this general update request is sent
            // once per run no matter how many keys were written.
            eventNotifier.NotifyNeedsUpdate(false, false);
            // Distinct keeps a group that owns several changed paths from being notified more than
            // once. The keys come from the current new values, and a merge only accepts the same
            // key set.
            foreach (string transferableGroupId in
                     Parameters.Keys.Select(key => key.TransferableGroupId).Distinct())
            {
                eventNotifier.NotifyTransferableGroupParameterUpdated(transferableGroupId);
            }
            // One id arrives per written key, so a transferable holding two changed paths is
            // notified twice.
            foreach (string transferableId in updatedTransferableIds)
            {
                eventNotifier.NotifyTransferableContentUpdated(
                    transferableId, TransferableContentType.ColorParameter, null);
            }
        }

        public override string ToString()
        {
            return $"{GetType()} ({TransferableGroupId}, {string.Join(", ", Parameters.Select((pair) => $"({pair.Key}, {pair.Value})"))})";
        }
    }
}
