/*
 * Sets one colour, addressed by id, in the base collection's common colours as an undoable step.
 * The first roll-forward saves the current colour; undo restores it and redo writes the requested
 * colour again. A later command for the same id merges in by replacing the colour to write, so
 * undo still goes back to the colour from before the first change.
 */
using System;
using UnityEngine;
using Color = UnityEngine.Color;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetBaseColorCommand : LegacySyncCommandBase
	{

		private readonly string _colorId;
		private Color _value;

		/// <summary>
		/// Null until the first roll-forward; redo keeps this original colour instead of reading
		/// the already changed one.
		/// </summary>
		private Color? _memento;

		public SetBaseColorCommand(string colorId, Color value)
		{
			_colorId = colorId;
			_value = value;

			_memento = null;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			if (!_memento.HasValue)
				throw new InvalidOperationException();

			model.BaseCollection.Common.Colors[_colorId].Value = _memento.Value;
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			if (!_memento.HasValue)
				_memento = model.BaseCollection.Common.Colors[_colorId].Value;
			model.BaseCollection.Common.Colors[_colorId].Value = _value;
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
			return true;
		}

		protected override bool IsMergableWith(Command.LegacySyncCommandBase command)
		{
			var c = command as SetBaseColorCommand;
			return (c != null)
				&& (c._colorId == _colorId);
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
		{
			// Merging is allowed only after this command has rolled forward and saved its memento.
			if (!_memento.HasValue)
				throw new InvalidOperationException();

			_value = ((SetBaseColorCommand)command)._value;
			model.BaseCollection.Common.Colors[_colorId].Value = _value;
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
			return true;
		}

	}
}
