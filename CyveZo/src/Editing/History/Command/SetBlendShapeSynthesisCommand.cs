/*
 * Changes the weight of one base blend-shape source reached from a synthesized key of the
 * face-part blend-shape synthesis, as an undoable step. A synthesized key can hold base sources
 * directly or refer to other synthesized keys, so GetValue and SetValue search that tree
 * depth-first and stop at the first key that holds the base compat key. Each roll-forward reads
 * the current weight into the memento before writing the new one, and undo writes the memento
 * back. Merging a later command for the same pair of keys only replaces the weight to write.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.Types;
using CyveZo.Restorable;
using Vector3 = UnityEngine.Vector3;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetBlendShapeSynthesisCommand : LegacySyncCommandBase
	{

		private readonly string _synthesizedCompatKey;
		private readonly string _baseCompatKey;
		private float _value;

		private float? _memento;

		public SetBlendShapeSynthesisCommand(string synthesizedCompatKey,string baseCompatKey, float value)
		{
			_synthesizedCompatKey = synthesizedCompatKey;
			_baseCompatKey = baseCompatKey;
			_value = value;

			_memento = null;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			// Undo needs a weight saved by a roll-forward.
			if(_memento == null)
				throw new InvalidOperationException("Memento is null");

			var blendShapeSynthesis = model.BaseCollection.Global.BlendShapeSynthesisParameters.FacePartBlendShapeSynthesis;
			var synthesizedKey = blendShapeSynthesis.SynthesizedKeys[_synthesizedCompatKey];

			if (!SetValue(blendShapeSynthesis, synthesizedKey, _baseCompatKey, _memento.Value))
				throw new InvalidOperationException($"CompatKey {_baseCompatKey} not found in synthesized key {_synthesizedCompatKey}");

			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			var blendShapeSynthesis = model.BaseCollection.Global.BlendShapeSynthesisParameters.FacePartBlendShapeSynthesis;
			var synthesizedKey = blendShapeSynthesis.SynthesizedKeys[_synthesizedCompatKey];

			// Reading first also confirms the base key can be found, so a missing key throws
			// before anything is changed.
			if (!GetValue(blendShapeSynthesis, synthesizedKey, _baseCompatKey, out var memento))
				throw new InvalidOperationException($"CompatKey {_baseCompatKey} not found in synthesized key {_synthesizedCompatKey}");
			// The memento is refreshed on every roll-forward, including a redo, which runs after
			// undo has already restored the old weight.
			_memento = memento;

			if (!SetValue(blendShapeSynthesis, synthesizedKey, _baseCompatKey, _value))
				throw new InvalidOperationException($"CompatKey {_baseCompatKey} not found in synthesized key {_synthesizedCompatKey}");

			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();

			return true;
		}

		/// <summary>
		/// Commands merge only when both the synthesized and the base compat key match, since the
		/// weight is addressed by that pair.
		/// </summary>
		protected override bool IsMergableWith(Command.LegacySyncCommandBase command)
		{
			var c = command as SetBlendShapeSynthesisCommand;
			return (c != null)
				&& (c._synthesizedCompatKey == _synthesizedCompatKey)
				&& (c._baseCompatKey == _baseCompatKey);
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
		{
			_value = ((SetBlendShapeSynthesisCommand)command)._value;

			var blendShapeSynthesis = model.BaseCollection.Global.BlendShapeSynthesisParameters.FacePartBlendShapeSynthesis;
			var synthesizedKey = blendShapeSynthesis.SynthesizedKeys[_synthesizedCompatKey];

			if (!SetValue(blendShapeSynthesis, synthesizedKey, _baseCompatKey, _value))
				throw new InvalidOperationException($"CompatKey {_baseCompatKey} not found in synthesized key {_synthesizedCompatKey}");

			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();

			return true;
		}

		/// <summary>
		/// Checks this key's base sources first, then recurses into each synthesized source whose
		/// key is present in SynthesizedKeys. For example, if key A lacks base source x but its
		/// synthesized source B holds x with weight 0.3, the result is 0.3, taken from B. Returns
		/// false with a result of 0 when no key in the tree holds the base compat key.
		/// </summary>
		private static bool GetValue(BlendShapeSynthesis blendShapeSynthesis, BlendShapeSynthesizedKey synthesizedKey, string baseCompatKey, out float result)
		{
			if (synthesizedKey.BaseSources.TryGetValue(baseCompatKey, out var baseSource))
			{
				result = baseSource.Weight;
				return true;
			}

			foreach (var synthesizedSource in synthesizedKey.SynthesizedSources)
			{
				if (blendShapeSynthesis.SynthesizedKeys.TryGetValue(synthesizedSource.SynthesizedCompatKey,
					out var childSynthesizedKey)
				    && GetValue(blendShapeSynthesis, childSynthesizedKey, baseCompatKey, out result))
				{
					return true;
				}
			}

			result = 0f;
			return false;
		}

		/// <summary>
		/// Searches in the same order as GetValue, so it writes the same source that GetValue read;
		/// synthesized sources whose key is not in SynthesizedKeys are skipped.
		/// </summary>
		private static bool SetValue(BlendShapeSynthesis blendShapeSynthesis, BlendShapeSynthesizedKey synthesizedKey, string baseCompatKey, float value)
		{
			if (synthesizedKey.BaseSources.ContainsKey(baseCompatKey))
			{
				synthesizedKey.BaseSources[baseCompatKey].Weight = value;
				return true;
			}

			foreach (var synthesizedSource in synthesizedKey.SynthesizedSources)
			{
				if (blendShapeSynthesis.SynthesizedKeys.TryGetValue(synthesizedSource.SynthesizedCompatKey,
					out var childSynthesizedKey)
				    && SetValue(blendShapeSynthesis, childSynthesizedKey, baseCompatKey, value))
				{
					return true;
				}
			}

			return false;
		}
	}
}
