/*
 * Supplies the model access for a SetParameterCommand over float parameters in one transferable
 * group, each keyed by a blend-shape transform path. It reads and writes each parameter and
 * reports which transferables changed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes.Path;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetBlendShapeTransformParameterCommand : SetParameterCommand<IBlendShapeTransformPath, float>
	{

		public SetBlendShapeTransformParameterCommand(string transferableGroupId, IEnumerable<KeyValuePair<IBlendShapeTransformPath, float>> parameters, bool needsMarkUpdatedSinceLastRevision = false)
			: base(transferableGroupId, parameters, needsMarkUpdatedSinceLastRevision)
		{
		}

		protected override float GetParameter(Common.SpecificTypes.Model model, IBlendShapeTransformPath key)
		{
			return model.GetBlendShapeTransformParameter(TransferableGroupId, key);
		}

		protected override void SetParameter(Common.SpecificTypes.Model model, IBlendShapeTransformPath key, float value, out string updatedTransferableGroupId)
		{
			// The element lookup returns, through its out parameter, the id of the transferable
			// that owns this blend-shape element, and the caller receives that id as the updated
			// one.
			model.TransferableGroups[TransferableGroupId].GetBlendShapeElement(key, out updatedTransferableGroupId,
				out var blendShapeGroupId);
			model.SetBlendShapeTransformParameter(TransferableGroupId, key, value);
		}

		protected override void NotifyUpdate(Context.IEventNotifier eventNotifier, IEnumerable<string> updatedTransferableIds)
		{
			// Raises one group parameter notification, then one blend-shape content notification
			// for each updated transferable.
			eventNotifier.NotifyNeedsUpdate(true, false);
			eventNotifier.NotifyTransferableGroupParameterUpdated(TransferableGroupId);

			foreach (var transferableId in updatedTransferableIds)
			{
				eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.BlendShape, null);
			}
		}

		public override string ToString()
			=> $"{GetType()} ({TransferableGroupId}, {string.Join(", ", Parameters.Select(pair => $"({pair.Key}, {pair.Value})"))})";

	}
}
