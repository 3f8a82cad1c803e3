/*
 * Undoable change of the front hair's base, shade and highlight colours, built on the legacy sync
 * command base. The first roll-forward reads the model's representative front hair colours into a
 * Memento before writing the new ones. Later redos and merges keep that memento, so undo always
 * returns to the colours from before the first application. Merging accepts any other
 * SetFrontHairColorCommand and takes over its three colours.
 */
using System;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Editing.Context;
using CyveZo.Restorable;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetFrontHairColorCommand : LegacySyncCommandBase
    {
        private Color color;
        private Color shadeColor;
        private Color highlightColor;
        private Memento memento;

        public SetFrontHairColorCommand(Color color, Color shadeColor, Color highlightColor)
        {
            this.color = color;
            this.shadeColor = shadeColor;
            this.highlightColor = highlightColor;
        }


        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            // Undo before any roll-forward has nothing to restore.
            if (memento is null)
                throw new InvalidOperationException();

            model.SetFrontHairColor(memento.color, memento.shadeColor, memento.highlightColor);
            eventNotifier.NotifyNeedsUpdate(false, false);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, IEventNotifier eventNotifier)
        {
            if (memento is null)
            {
                // These out locals hide the fields only inside this block; the SetFrontHairColor
                // call below writes the command's own colours.
                model.GetRepresentativeFrontHairColor(out var color, out var shadeColor, out var highlightColor);
                memento = new Memento {color = color, shadeColor = shadeColor, highlightColor = highlightColor};
            }

            model.SetFrontHairColor(color, shadeColor, highlightColor);
            eventNotifier.NotifyNeedsUpdate(false, false);

            return true;
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command) => command is SetFrontHairColorCommand;

        protected override bool MergeAndRollForwardSync(RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model, IEventNotifier eventNotifier)
        {
            // Guards the cast; IsMergableWith accepts only this type, so any other command here
            // ends in an exception.
            if (!(command is SetFrontHairColorCommand c))
                throw new InvalidOperationException();

            color = c.color;
            shadeColor = c.shadeColor;
            highlightColor = c.highlightColor;

            model.SetFrontHairColor(color, shadeColor, highlightColor);
            eventNotifier.NotifyNeedsUpdate(false, false);

            return true;
        }

        public override string ToString() => $"{GetType()} (color: {color}, shadeColor: {shadeColor}, highlightColor: {highlightColor}))";

        /// <summary>
        /// Colours from before the first roll-forward; filled once and never replaced.
        /// </summary>
        private sealed class Memento
        {
            public Color color;
            public Color shadeColor;
            public Color highlightColor;
        }
    }
}
