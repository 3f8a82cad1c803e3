/*
 * Sets the colour, shade and highlight of the back hair and applies the same three colours to the
 * base hair, as one undoable step. The first roll-forward saves the previous representative
 * back-hair and base-hair colours in two mementos. Undo writes those back separately, while redo
 * reapplies the requested colours. Consecutive instances merge: the earlier command takes over the
 * later one's colours but keeps its own mementos, so one undo returns to the colours from before
 * the first command.
 */
using System;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.History.Command
{
	public sealed class SetBackHairColorCommand : LegacySyncCommandBase
	{

		private Color color;
		private Color shadeColor;
		private Color highlightColor;

		private Memento memento;
		private Memento baseHairMemento;

		public SetBackHairColorCommand(Color color, Color shadeColor, Color highlightColor)
		{
			this.color = color;
			this.shadeColor = shadeColor;
			this.highlightColor = highlightColor;
		}

		protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			// Undo needs both snapshots, which only a prior roll-forward creates.
			if (memento == null || baseHairMemento == null)
				throw new InvalidOperationException();

			model.SetBackHairColor(memento.color, memento.shadeColor, memento.highlightColor);
			model.SetBaseHairColor(baseHairMemento.color, baseHairMemento.shadeColor, baseHairMemento.highlightColor);
			eventNotifier.NotifyNeedsUpdate(false, false);
		}

		protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Context.IEventNotifier eventNotifier)
		{
			if (memento == null || baseHairMemento == null)
			{
				// The out variables declared in this block shadow the command's fields only inside
				// it, so the two calls after the block still pass the requested colours.
				model.GetRepresentativeBackHairColor(out var color, out var shadeColor, out var highlightColor);
				memento = new Memento() { color = color, shadeColor = shadeColor, highlightColor = highlightColor };
				model.GetRepresentativeBaseHairColor(out color, out shadeColor, out highlightColor);
				baseHairMemento = new Memento() { color = color, shadeColor = shadeColor, highlightColor = highlightColor };
			}
			model.SetBackHairColor(color, shadeColor, highlightColor);
			model.SetBaseHairColor(color, shadeColor, highlightColor);
			eventNotifier.NotifyNeedsUpdate(false, false);

			return true;
		}

		protected override bool IsMergableWith(Command.LegacySyncCommandBase command)
		{
			return command is SetBackHairColorCommand;
		}

		protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, Command.LegacySyncCommandBase command, Model model, Context.IEventNotifier eventNotifier)
		{
			var c = command as SetBackHairColorCommand;
			if (c == null)
				throw new InvalidOperationException();

			// The merged colours are stored in the fields, so a later redo and ToString use the
			// latest values.
			color = c.color;
			shadeColor = c.shadeColor;
			highlightColor = c.highlightColor;
			model.SetBackHairColor(color, shadeColor, highlightColor);
			model.SetBaseHairColor(color, shadeColor, highlightColor);
			eventNotifier.NotifyNeedsUpdate(false, false);

			return true;
		}

		public override string ToString()
			=> $"{GetType()} (color: {color}, shadeColor: {shadeColor}, highlightColor: {highlightColor}))";

		private sealed class Memento
		{
			public Color color;
			public Color shadeColor;
			public Color highlightColor;
		}

	}
}
