/*
 * Sets the disable flag of one color override parameter on the body material that a shared hair
 * material points to, as an undoable step that merges with later edits of the same parameter. Redo
 * finds the parameter by key and writes the new bool through its DisableValueId into Bools, and
 * undo writes back the value saved in the memento. RollForwardSync has to run before RollBackSync,
 * because the memento is only filled on the first redo. A merge takes the later command's value
 * and writes it at once, leaving the memento as it was.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetMaterialColorDisabledCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Stays null until the first RollForwardSync, so an undo before any redo throws.
        /// </summary>
        private Memento memento;

        private readonly SharedHairMaterialPath materialPath;
        private readonly string parameterKey;
        /// <summary>
        /// Not readonly, because a merge replaces it with the merged command's value.
        /// </summary>
        private bool value;

        /// <summary>
        /// The parameter is called blendShapePath, but it is stored and used as the material path.
        /// </summary>
        public SetMaterialColorDisabledCommand(SharedHairMaterialPath blendShapePath, string parameterKey, bool value)
        {
            this.materialPath = blendShapePath;
            this.parameterKey = parameterKey;
            this.value = value;
        }

        protected override void RollBackSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            if (memento == null)
            {
                throw new InvalidOperationException();
            }

            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;
            var colorOverrideParameter = model.BaseCollection.Common.Materials[materialId].ColorOverrideParameters[parameterKey];
            // Example: the flag is false before the first edit, then redo and two merges set true,
            // false and true. Undo writes false, the value kept in the memento.
            model.BaseCollection.Common.Bools[colorOverrideParameter.OverrideWithDisableFlag.DisableValueId].Value = memento.value;

            // Redo and merge end with the same two notifications.
            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
        }

        protected override bool RollForwardSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // The path gives a shared hair material id, and its BodyMaterialId names the material
            // whose ColorOverrideParameters hold the key.
            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;
            var materials = model.BaseCollection.Common.Materials;
            var bools = model.BaseCollection.Common.Bools;
            var colorOverrideParameter = materials[materialId].ColorOverrideParameters[parameterKey];
            // This only works on parameters that already have a disable flag. It throws instead of
            // creating one.
            if (colorOverrideParameter.OverrideWithDisableFlag.DisableValueId == null)
            {
                throw new InvalidOperationException("No DisableValueId for colorOverrideParameter: " + materialPath + ", " + parameterKey);
            }
            
            // The old flag value is taken once, on the first redo, so merges and later redos keep
            // the value from before the first edit.
            if (memento == null)
            {
                memento = new Memento()
                {
                    value = bools[colorOverrideParameter.OverrideWithDisableFlag.DisableValueId].Value,
                };
            }

            // On a redo after undo, the memento is already set, so only the stored value is
            // written again.
            bools[colorOverrideParameter.OverrideWithDisableFlag.DisableValueId].Value = value;
            
            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        // 同じ materialColorPath に対して DisabledFlagを変更する場合は IsMergable とする
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merging needs both the same material path and the same parameter key.
            return command is SetMaterialColorDisabledCommand command1 && materialPath == command1.materialPath && parameterKey == command1.parameterKey;
        }

        protected override bool MergeAndRollForwardSync
            (RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // A command of any other type throws here.
            var thisCommand = command as SetMaterialColorDisabledCommand;
            if (thisCommand == null)
            {
                throw new InvalidOperationException();
            }
            
            // The memento is left alone, so an undo after merges goes back past all the merged
            // edits at once.
            value = thisCommand.value;

            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;

            var materials = model.BaseCollection.Common.Materials;
            var bools = model.BaseCollection.Common.Bools;

            var colorOverrideParameter = materials[materialId].ColorOverrideParameters[parameterKey];
            // The same check as in redo, because the merge writes through the same DisableValueId.
            if (colorOverrideParameter.OverrideWithDisableFlag.DisableValueId == null)
            {
                throw new InvalidOperationException("No DisableValueId for colorOverrideParameter: " + materialPath + ", " + parameterKey);
            }
            
            bools[colorOverrideParameter.OverrideWithDisableFlag.DisableValueId].Value = value;

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        public override string ToString()
        {
            // The label reads blendShapePath, but the value printed is materialPath.
            return string.Format("{0} (blendShapePath: {1}, value: {2}))",
                GetType(), materialPath, value);
        }

        /// <summary>
        /// Holds the flag value from before the first redo.
        /// </summary>
        private sealed class Memento
        {
            public bool value;
        }
    }
}
