/*
 * Undoable edit of float bone-transform parameters in one transferable group, built on
 * SetParameterCommand with IBoneTransformPath keys. The overrides here supply the float-specific
 * read, the write and the change notifications. SetParameter reports through its out argument
 * which transferable it touched, so that NotifyUpdate can raise one content event per reported id.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes.Path;
using static CyveZo.Editing.Context;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetBoneTransformParameterCommand : SetParameterCommand<IBoneTransformPath, float>
    {
        public SetBoneTransformParameterCommand(string transferableGroupId, IEnumerable<KeyValuePair<IBoneTransformPath, float>> parameters, bool needsMarkUpdatedSinceLastRevision = false)
        : base(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision) { }

        protected override float GetParameter(Model model, IBoneTransformPath key)
        {
            return model.GetBoneTransformParameter(TransferableGroupId, key);
        }

        protected override void SetParameter(Model model, IBoneTransformPath key, float value, out string updatedTransferableId)
        {
            // The bone element itself is thrown away; the lookup only finds the id of the
            // transferable that owns this key, which goes back through updatedTransferableId.
            model.TransferableGroups[TransferableGroupId].GetBoneElement(key, out updatedTransferableId, out _);
            model.SetBoneTransformParameter(TransferableGroupId, key, value);
        }

        protected override void NotifyUpdate(IEventNotifier eventNotifier, IEnumerable<string> updatedTransferableIds)
        {
            // Both flags are true here, whereas the bool and colour parameter commands pass false
            // for both.
            eventNotifier.NotifyNeedsUpdate(true, true);
            eventNotifier.NotifyTransferableGroupParameterUpdated(TransferableGroupId);
            foreach (var updatedTransferableId in updatedTransferableIds)
                eventNotifier.NotifyTransferableContentUpdated(updatedTransferableId, TransferableContentType.BoneTransformParameter);
        }

        public override string ToString()
            => $"{GetType()} ({TransferableGroupId}, {string.Join(", ", Parameters.Select(pair => $"({pair.Key}, {pair.Value})"))})";
    }
}
