/*
 * Sets one float override parameter of the body material that a shared hair material points to, as
 * an undoable step that merges with later edits of the same material and key. Redo finds the
 * parameter through the hair material's BodyMaterialId and writes the value into Floats at its
 * OverrideValueId. Undo writes back the float that the first redo saved in the memento. A merge
 * replaces the stored value and writes it at once. No float entry is created here, so the override
 * value has to exist already.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetMaterialFloatCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Stays null until the first RollForwardSync, and RollBackSync throws while it is null.
        /// </summary>
        private Memento memento;

        private readonly SharedHairMaterialPath materialPath;
        private readonly string parameterKey;
        /// <summary>
        /// A merge replaces this, so a redo after undo writes the last merged value.
        /// </summary>
        private float value;

        public SetMaterialFloatCommand(SharedHairMaterialPath materialPath, string parameterKey, float value)
        {
            this.materialPath = materialPath;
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
            var floatOverrideParameter = model.BaseCollection.Common.Materials[materialId].FloatOverrideParameters[parameterKey];
            // Example: the float is 0.5 before the first edit, then redo writes 0.8 and a merge
            // writes 0.3. Undo restores 0.5.
            model.BaseCollection.Common.Floats[floatOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value = memento.value;

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
        }

        protected override bool RollForwardSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Undo, redo and merge all use the same lookup: shared hair material id, then
            // BodyMaterialId, then the parameter by key.
            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;
            var materials = model.BaseCollection.Common.Materials;
            var floats = model.BaseCollection.Common.Floats;
            // The parameter must already have an OverrideValueId in Floats.
            var floatOverrideParameter = materials[materialId].FloatOverrideParameters[parameterKey];
            // The old float is taken only on the first redo, so merges keep the value from before
            // the first edit.
            if (memento == null)
            {
                memento = new Memento()
                {
                    value = floats[floatOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value,
                };
            }

            // On a redo after undo, the memento is already set, so only the value is written
            // again.
            floats[floatOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value =  value;

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        // 同じ materialPath と parameterKey に対して実行した場合はマージする
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Only edits to the same material and parameter key merge into one undo step.
            return command is SetMaterialFloatCommand command1 && materialPath == command1.materialPath && parameterKey == command1.parameterKey;
        }

        protected override bool MergeAndRollForwardSync
            (RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // A command of any other type throws here.
            var thisCommand = command as SetMaterialFloatCommand;
            if (thisCommand == null)
            {
                throw new InvalidOperationException();
            }

            // The memento is left alone, so the merged command still holds the value from before
            // the first edit.
            value = thisCommand.value;

            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;

            var materials = model.BaseCollection.Common.Materials;
            var floats = model.BaseCollection.Common.Floats;

            var floatOverrideParameter = materials[materialId].FloatOverrideParameters[parameterKey];
            // There is no memento check here, because a merge follows the first command's redo.
            floats[floatOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value = value;

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        public override string ToString()
        {
            // Only the material path and value are shown. The parameter key is left out.
            return string.Format("{0} (materialPath: {1}, value: {2}))",
                GetType(), materialPath, value);
        }

        private sealed class Memento
        {
            /// <summary>
            /// The float at OverrideValueId before the first redo.
            /// </summary>
            public float value;
        }
    }
}
