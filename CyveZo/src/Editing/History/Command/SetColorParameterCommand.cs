/*
 * Undoable edit of Unity Color parameters in one transferable group, using SetParameterCommand
 * with IColorPath keys. It follows the same pattern as the bool and bone-transform commands. It
 * reads the current colour, writes the new one while reporting the owning transferable id, then
 * notifies the group and each reported transferable with ColorParameter as the content type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetColorParameterCommand : SetParameterCommand<IColorPath, Color>
    {
        public SetColorParameterCommand(string transferableGroupId, IEnumerable<KeyValuePair<IColorPath, Color>> parameters, bool needsMarkUpdatedSinceLastRevision = false)
        : base(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision) { }

        protected override Color GetParameter(Model model, IColorPath key)
        {
            return model.GetColorParameter(TransferableGroupId, key);
        }

        protected override void SetParameter(Model model, IColorPath key, Color value, out string updatedTransferableId)
        {
            // Only the out id matters; it tells NotifyUpdate which transferable's content to flag.
            model.TransferableGroups[TransferableGroupId].GetColorElement(key, out updatedTransferableId, out _);
            model.SetColorParameter(TransferableGroupId, key, value);
        }

        protected override void NotifyUpdate(IEventNotifier eventNotifier, IEnumerable<string> updatedTransferableIds)
        {
            eventNotifier.NotifyNeedsUpdate(false, false);
            eventNotifier.NotifyTransferableGroupParameterUpdated(TransferableGroupId);
            foreach (var updatedTransferableId in updatedTransferableIds)
                eventNotifier.NotifyTransferableContentUpdated(updatedTransferableId, TransferableContentType.ColorParameter);
        }

        /// <summary>
        /// Gives the type name, then the group id and every (key, value) pair from Parameters in
        /// order, for example "(groupId, (k1, v1), (k2, v2))".
        /// </summary>
        public override string ToString()
            => $"{GetType()} ({TransferableGroupId}, {string.Join(", ", Parameters.Select(pair => $"({pair.Key}, {pair.Value})"))})";
    }
}
