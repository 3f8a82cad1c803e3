/*
 * Sets one color override parameter, picked by key, on the body material of a shared hair
 * material, as an undoable, mergeable step in the base collection. Colors are stored by id in the
 * common color table, and the parameter refers to them by id. If the parameter already overrides,
 * its color entry is overwritten and the old value is kept for undo. Otherwise a new color and a
 * disable flag set to false are added and linked, and undo resets the parameter to default and
 * removes both. The memento is built once, on the first roll-forward.
 */
using System;
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;

using UnityEngine;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetMaterialColorCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Null until the first roll-forward. From then on it fixes which case applies for every
        /// undo and redo.
        /// </summary>
        private Memento memento = null;

        private readonly SharedHairMaterialPath materialPath;     
        private readonly string parameterKey;
        /// <summary>
        /// Not readonly, because a merge replaces it with the later command's color.
        /// </summary>
        private Color value;

        public SetMaterialColorCommand(SharedHairMaterialPath materialPath, string parameterKey, Color value)
        {
            this.materialPath = materialPath;
            this.parameterKey = parameterKey;
            this.value = value;
        }

        protected override void RollBackSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Undo without a prior roll-forward has nothing to restore, so it throws.
            if (memento == null)
            {
                throw new InvalidOperationException();
            }

            // The hair material only names its body material. The override parameters live on that
            // material in the common material table.
            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;
            var colorOverrideParameter = model.BaseCollection.Common.Materials[materialId].ColorOverrideParameters[parameterKey];
            // A value in the memento means the parameter was already overriding before the edit,
            // so only its color entry needs the old value back.
            if (memento.value.HasValue)
            {
                model.BaseCollection.Common.Colors[colorOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value = memento.value.Value;
            }
            else
            {
                // The override that the redo linked goes again, with its new color and flag.
                colorOverrideParameter.SetDefault();
                // Removing by the memento's ids leaves the same objects in the memento, so a redo
                // adds and links them again.
                model.BaseCollection.Common.RemoveColor(memento.newColor.Id);
                model.BaseCollection.Common.RemoveBool(memento.newDisableFlag.Id);
            }

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
        }

        protected override bool RollForwardSync
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;
            var materials = model.BaseCollection.Common.Materials;
            var colors = model.BaseCollection.Common.Colors;
            var colorOverrideParameter = materials[materialId].ColorOverrideParameters[parameterKey];
            // Each branch of the memento tests whether the parameter's status equals Override at
            // the time of the first roll-forward.
            if (memento == null)
            {
                // Example: a parameter already in Override gets value set to its current color,
                // with newColor and newDisableFlag null. A parameter in any other status gets a
                // null value, a new color holding this command's value and a new disable flag set
                // to false, each with a fresh dashless GUID id.
                memento = new Memento()
                {
                    colorOverrideParameter = colorOverrideParameter.CloneSpecificDeep(),
                    value = colorOverrideParameter.Status == NonRemovableOverrideStatus.Override
                        ? new Color?(colors[colorOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value)
                        : null,
                    newColor = colorOverrideParameter.Status == NonRemovableOverrideStatus.Override
                        ? null
                        : new CyveZo.Common.SpecificTypes.Color()
                        {
                            Id = Guid.NewGuid().ToString("N"),
                            Name = new LocalizedString() { UserDefinedString = "" },
                            Value = this.value,
                        },
                    newDisableFlag = colorOverrideParameter.Status == NonRemovableOverrideStatus.Override
                        ? null
                        : new CyveZo.Common.SpecificTypes.Bool()
                        {
                            Id = Guid.NewGuid().ToString("N"),
                            Name = new LocalizedString() { UserDefinedString = "" },
                            Value = false,
                        },
                };
            }

            // This runs only in the create case, and only when the color is missing from the
            // table: on the first roll-forward, and on each redo after an undo removed it. The
            // color and flag are added before the parameter is pointed at them.
            if (memento.newColor != null && !colors.ContainsKey(memento.newColor.Id))
            {
                model.BaseCollection.Common.AddColor(memento.newColor);
                model.BaseCollection.Common.AddBool(memento.newDisableFlag);
                colorOverrideParameter.SetOverrideWithDisableFlag(memento.newColor.Id, memento.newDisableFlag.Id);
            }

            // In either case the parameter now overrides with a color id, so this writes the
            // edited color. In the create case it repeats the value the new color was made with.
            colors[colorOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value = value;

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        // 同じ materialPath と parameterKey に対して実行した場合はマージする
        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // materialPath is compared with ==, so whether two equal-looking paths match depends
            // on that type's operator.
            return command is SetMaterialColorCommand command1 && materialPath == command1.materialPath && parameterKey == command1.parameterKey;
        }

        protected override bool MergeAndRollForwardSync
            (RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Despite its name, thisCommand is the incoming command, and its value replaces this
            // command's own before being written.
            var thisCommand = command as SetMaterialColorCommand;
            if (thisCommand == null)
            {
                throw new InvalidOperationException();
            }

            value = thisCommand.value;

            string materialId = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId].BodyMaterialId;

            var materials = model.BaseCollection.Common.Materials;
            var colors = model.BaseCollection.Common.Colors;

            var colorOverrideParameter = materials[materialId].ColorOverrideParameters[parameterKey];
            // This relies on the parameter overriding, as this command's roll-forward left it. The
            // memento is untouched, so undo after a merge returns to the state before the first
            // command.
            colors[colorOverrideParameter.OverrideWithDisableFlag.OverrideValueId].Value = value;

            eventNotifier.NotifyNeedsUpdate(false);
            eventNotifier.NotifyBaseContentUpdated();
            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} (materialPath: {1}, value: {2}))",
                GetType(), materialPath, value);
        }

        /// <summary>
        /// The pre-edit state: the prior color when the parameter was overriding, or else the color
        /// and flag that this command created.
        /// </summary>
        private sealed class Memento
        {
            public ParameterOverride colorOverrideParameter;
            public Color? value;

            public Common.SpecificTypes.Color newColor;
            public Bool newDisableFlag;
        }
    }
}
