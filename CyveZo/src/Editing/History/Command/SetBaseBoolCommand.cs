/*
 * Sets one boolean, addressed by id, in the base collection's common bools as an undoable step.
 * The first roll-forward saves the current value; undo restores it and redo writes the requested
 * value again. A later command for the same id merges in by replacing the value to write, so undo
 * still goes back to the value from before the first change.
 */
using System;
using UnityEngine;
using Color = UnityEngine.Color;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetBaseBoolCommand : LegacySyncCommandBase
	{

		private readonly string _boolId;
		private bool _value;

		/// <summary>
		/// Null until the first roll-forward; redo keeps this original value instead of reading the
		/// already changed one.
		/// </summary>
		private bool? _memento;

		public SetBaseBoolCommand(string boolId, bool value)
		{
			_boolId = boolId;
			_value = value;

			_memento = null;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			if (!_memento.HasValue)
				throw new InvalidOperationException();

			model.BaseCollection.Common.Bools[_boolId].Value = _memento.Value;
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			if (!_memento.HasValue)
				_memento = model.BaseCollection.Common.Bools[_boolId].Value;
			model.BaseCollection.Common.Bools[_boolId].Value = _value;
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
			return true;
		}

		protected override bool IsMergableWith(Command.LegacySyncCommandBase command)
		{
			var c = command as SetBaseBoolCommand;
			return (c != null)
				&& (c._boolId == _boolId);
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
		{
			// Merging is allowed only after this command has rolled forward and saved its memento.
			if (!_memento.HasValue)
				throw new InvalidOperationException();

			_value = ((SetBaseBoolCommand)command)._value;
			model.BaseCollection.Common.Bools[_boolId].Value = _value;
			eventNotifier.NotifyNeedsUpdate(false, false);
			eventNotifier.NotifyBaseContentUpdated();
			return true;
		}

	}
}
