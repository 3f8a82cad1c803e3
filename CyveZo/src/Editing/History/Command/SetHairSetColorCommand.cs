/*
 * Sets one color triple (base, shade and highlight) on all four hair color groups (all, front,
 * back and base) as an undoable, mergeable step. The first roll-forward reads each group's
 * representative colors into four mementos, and roll-back writes those back. Later redos keep that
 * first snapshot. A merge copies a later command's colors into this one and applies them, and the
 * mementos are left alone, so undo still returns to the colors that were there before the first
 * edit.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

using UnityEngine;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetHairSetColorCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// The colors to apply. They are not readonly because a merge replaces them with the later
        /// command's values.
        /// </summary>
        private Color color;
        private Color shadeColor;
        private Color highlightColor;

        /// <summary>
        /// These are null until the first roll-forward. All four are filled together, and each
        /// holds the pre-edit representative colors of its group.
        /// </summary>
        private Memento allHairMemento;
        private Memento frontHairMemento;
        private Memento backHairMemento;
        private Memento baseHairMemento;

        public SetHairSetColorCommand(Color color, Color shadeColor, Color highlightColor)
        {
            this.color = color;
            this.shadeColor = shadeColor;
            this.highlightColor = highlightColor;
        }
        
        protected override void RollBackSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Undo needs the snapshot that roll-forward takes, so calling it before any
            // roll-forward throws.
            if (allHairMemento == null || frontHairMemento == null || backHairMemento == null || baseHairMemento == null)
            {
                throw new InvalidOperationException();
            }
            
            // Each group gets back its own triple as read before the first roll-forward, rather
            // than one triple shared by all four groups.
            model.SetAllHairColor(allHairMemento.color, allHairMemento.shadeColor, allHairMemento.highlightColor);
            model.SetFrontHairColor(frontHairMemento.color, frontHairMemento.shadeColor, frontHairMemento.highlightColor);
            model.SetBackHairColor(backHairMemento.color, backHairMemento.shadeColor, backHairMemento.highlightColor);
            model.SetBaseHairColor(baseHairMemento.color, baseHairMemento.shadeColor, baseHairMemento.highlightColor);
            eventNotifier.NotifyNeedsUpdate(false);
        }

        protected override bool RollForwardSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // The snapshot is taken only when a memento is missing, so a redo after undo reuses
            // the first snapshot instead of reading the model again.
            if (allHairMemento == null || frontHairMemento == null || backHairMemento == null || baseHairMemento == null)
            {
                // These locals hide the fields of the same name only inside this block. The Set
                // calls after the block use the fields.
                Color color, shadeColor, highlightColor;
                
                model.GetRepresentativeAllHairColor(out color, out shadeColor, out highlightColor);
                allHairMemento = new Memento() {color = color, shadeColor = shadeColor, highlightColor = highlightColor};

                model.GetRepresentativeFrontHairColor(out color, out shadeColor, out highlightColor);
                frontHairMemento = new Memento() {color = color, shadeColor = shadeColor, highlightColor = highlightColor};

                model.GetRepresentativeBackHairColor(out color, out shadeColor, out highlightColor);
                backHairMemento = new Memento() {color = color, shadeColor = shadeColor, highlightColor = highlightColor};

                model.GetRepresentativeBaseHairColor(out color, out shadeColor, out highlightColor);
                baseHairMemento = new Memento() {color = color, shadeColor = shadeColor, highlightColor = highlightColor};
            }

            model.SetAllHairColor(color, shadeColor, highlightColor);
            model.SetFrontHairColor(color, shadeColor, highlightColor);
            model.SetBackHairColor(color, shadeColor, highlightColor);
            model.SetBaseHairColor(color, shadeColor, highlightColor);
            eventNotifier.NotifyNeedsUpdate(false);

            return true;
        }

        /// <summary>
        /// Any other SetHairSetColorCommand may merge, whatever its colors, because every instance
        /// writes the same four groups.
        /// </summary>
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            return command is SetHairSetColorCommand;
        }

        protected override bool MergeAndRollForwardSync
            (RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Despite its name, thisCommand is the incoming command, and its colors replace this
            // command's own.
            var thisCommand = command as SetHairSetColorCommand;
            if (thisCommand == null)
            {
                throw new InvalidOperationException();
            }
            
            color = thisCommand.color;
            shadeColor = thisCommand.shadeColor;
            highlightColor = thisCommand.highlightColor;

            model.SetAllHairColor(color, shadeColor, highlightColor);
            model.SetFrontHairColor(color, shadeColor, highlightColor);
            model.SetBackHairColor(color, shadeColor, highlightColor);
            model.SetBaseHairColor(color, shadeColor, highlightColor);
            eventNotifier.NotifyNeedsUpdate(false);
            
            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} (color: {1}, shadeColor: {2}, highlightColor: {3}))",
                GetType(), color, shadeColor, highlightColor);
        }

        /// <summary>
        /// A plain holder for one group's color triple, captured before the edit.
        /// </summary>
        private sealed class Memento
        {
            public Color color;
            public Color shadeColor;
            public Color highlightColor;
        }
    }
}
