/*
 * Turns selected textures of transferables into editable images as a single command. The command
 * holds a list of inputs, each naming a transferable and its group. For every overlay input, it
 * runs each IMakeImageEditable in turn against that group and the shared transferables dictionary.
 * The colorable keys read their color and disable-flag elements first, may set the flag to true,
 * and then pass BeginAdvancedEditUtil.MakeImageEditable a transform that bakes the colors into the
 * image only when coloring was asked for and the flag was previously off. All results are merged
 * with |=, and the merged result decides whether the model is marked updated and whether a change
 * is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command.AdvancedEdit
{
    /// <summary>
    /// The base receives the transferable ids of all inputs, so those transferables arrive in the
    /// dictionary handed to ModifyTransferable.
    /// </summary>
    public sealed class BeginAdvancedEditCommand : EasyMultipleTransferablesModificationSyncCommandBase
    {
        /// <summary>
        /// One entry of the command: the transferable to modify and the id used to find its group
        /// in model.TransferableGroups. The constructor is protected, so only derived types can be
        /// built, and ModifyTransferable accepts only OverlayInput, throwing for any other
        /// subclass.
        /// </summary>
        public abstract class Input
        {
            public readonly string transferableId;
            public readonly string transferableGroupId;

            protected Input(string transferableId, string transferableGroupId)
            {
                this.transferableId = transferableId;
                this.transferableGroupId = transferableGroupId;
            }
        }

        /// <summary>
        /// Makes a texture editable with no color change: the transform returns the source bitmap
        /// unchanged and false is passed as the final argument, the value the colorable keys use
        /// when they leave the pixels alone.
        /// </summary>
        public sealed class SimpleTextureKey : IMakeImageEditable
        {
            public readonly IImagePath textureKey;

            public SimpleTextureKey(IImagePath textureKey)
            {
                this.textureKey = textureKey;
            }

            public BeginAdvancedEditUtil.MakeImageEditableResult MakeImageEditable(
                TransferableGroup transferableGroup,
                IReadOnlyDictionary<string, Transferable> transferables,
                string defaultLayerName
            )
            {
                var result = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
                result |= BeginAdvancedEditUtil.MakeImageEditable(
                    transferableGroup,
                    transferables,
                    textureKey, defaultLayerName,
                    (bitmapSize, source) => source,
                    false
                );
                return result;
            }
        }

        /// <summary>
        /// Texture whose look also depends on one overlay color and a flag that disables that
        /// overlay.
        /// </summary>
        public sealed class ColorableTextureKey : IMakeImageEditable
        {
            public readonly IImagePath textureKey;
            public readonly IColorPath overlayColorKey;
            public readonly IBoolPath overlayColorDisableFlagKey;
            public readonly bool applyColor;

            public ColorableTextureKey(
                IImagePath textureKey,
                IColorPath overlayColorKey,
                IBoolPath overlayColorDisableFlagKey,
                bool applyColor
            )
            {
                this.textureKey = textureKey;
                this.overlayColorKey = overlayColorKey;
                this.overlayColorDisableFlagKey = overlayColorDisableFlagKey;
                this.applyColor = applyColor;
            }

            public BeginAdvancedEditUtil.MakeImageEditableResult MakeImageEditable(
                TransferableGroup transferableGroup,
                IReadOnlyDictionary<string, Transferable> transferables,
                string defaultLayerName
            )
            {
                var result = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
                // Both values are read before the flag may be overwritten below, so the transform
                // and the final argument see the flag as it was. Example: with applyColor true and
                // the flag false, the flag is set to true, the overlay color is baked into the
                // image and true is passed. If the flag was already true, it stays true, the
                // source passes through and false is passed.
                var overlayColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, overlayColorKey);
                var overlayColorDisableFlag = BeginAdvancedEditUtil.GetBoolElement(transferableGroup, transferables, overlayColorDisableFlagKey);

                // When coloring is requested, the flag is written as true whether or not it
                // already was, and the write's result is merged into the returned result.
                if (applyColor)
                {
                    result |= BeginAdvancedEditUtil.SetBoolElement(transferableGroup, transferables, overlayColorDisableFlagKey, true);
                }
                result |= BeginAdvancedEditUtil.MakeImageEditable(
                    transferableGroup,
                    transferables,
                    textureKey, defaultLayerName,
                    (bitmapSize, source) =>
                    {
                        if (applyColor && !overlayColorDisableFlag)
                        {
                            return BeginAdvancedEditUtil.ApplyOverlayWithClipping(bitmapSize, source, overlayColor, null);
                        }
                        else
                        {
                            return source;
                        }
                    },
                    applyColor && !overlayColorDisableFlag
                );
                return result;
            }
        }

        /// <summary>
        /// Same scheme as ColorableTextureKey, but the overlay takes two colors, from leftColorKey
        /// and rightColorKey, and is applied by ApplyOverlayIris.
        /// </summary>
        public sealed class IrisTextureKey : IMakeImageEditable
        {
            public readonly IImagePath textureKey;

            public readonly IColorPath leftColorKey;
            public readonly IColorPath rightColorKey;
            public readonly IBoolPath overlayColorDisableFlagKey;
            public readonly bool applyColor;

            public IrisTextureKey(
                IImagePath textureKey,
                IColorPath leftColorKey,
                IColorPath rightColorKey,
                IBoolPath overlayColorDisableFlagKey,
                bool applyColor
            )
            {
                this.textureKey = textureKey;
                this.leftColorKey = leftColorKey;
                this.rightColorKey = rightColorKey;
                this.overlayColorDisableFlagKey = overlayColorDisableFlagKey;
                this.applyColor = applyColor;
            }

            public BeginAdvancedEditUtil.MakeImageEditableResult MakeImageEditable(
                TransferableGroup transferableGroup,
                IReadOnlyDictionary<string, Transferable> transferables,
                string defaultLayerName
            )
            {
                var result = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
                // The flag and both colors are captured before SetBoolElement can change the flag,
                // and the transform lambda uses these captured values.
                var overlayColorDisableFlag = BeginAdvancedEditUtil.GetBoolElement(transferableGroup, transferables, overlayColorDisableFlagKey);
                var overlayLeftColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, leftColorKey);
                var overlayRightColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, rightColorKey);
                if (applyColor)
                {
                    result |= BeginAdvancedEditUtil.SetBoolElement(transferableGroup, transferables, overlayColorDisableFlagKey, true);
                }
                result |= BeginAdvancedEditUtil.MakeImageEditable(
                    transferableGroup,
                    transferables,
                    textureKey, defaultLayerName,
                    (bitmapSize, source) =>
                        applyColor && !overlayColorDisableFlag
                            ? BeginAdvancedEditUtil.ApplyOverlayIris(bitmapSize, source, overlayLeftColor, overlayRightColor)
                            : source,
                    applyColor && !overlayColorDisableFlag
                );
                return result;
            }
        }

        /// <summary>
        /// Skin variant: three colors (highlight, main, shadow) go to ApplySkinColorModifier, and
        /// skinColorDisableFlagKey plays the part of the disable flag.
        /// </summary>
        public sealed class SkinTextureKey : IMakeImageEditable
        {
            public readonly IImagePath textureKey;

            public readonly IColorPath highlightColorKey;
            public readonly IColorPath mainColorKey;
            public readonly IColorPath shadowColorKey;
            public readonly IBoolPath skinColorDisableFlagKey;
            public readonly bool applyColor;

            public SkinTextureKey(
                IImagePath textureKey,
                IColorPath highlightColorKey,
                IColorPath mainColorKey,
                IColorPath shadowColorKey,
                IBoolPath skinColorDisableFlagKey,
                bool applyColor
            )
            {
                this.textureKey = textureKey;
                this.highlightColorKey = highlightColorKey;
                this.mainColorKey = mainColorKey;
                this.shadowColorKey = shadowColorKey;
                this.skinColorDisableFlagKey = skinColorDisableFlagKey;
                this.applyColor = applyColor;
            }

            public BeginAdvancedEditUtil.MakeImageEditableResult MakeImageEditable(
                TransferableGroup transferableGroup,
                IReadOnlyDictionary<string, Transferable> transferables,
                string defaultLayerName
            )
            {
                var result = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
                var highlightColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, highlightColorKey);
                var mainColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, mainColorKey);
                var shadowColor = BeginAdvancedEditUtil.GetColorElement(transferableGroup, transferables, shadowColorKey);
                // The flag is captured before the SetBoolElement call below, so the transform
                // depends on its earlier value rather than on the one written when applyColor is
                // set.
                var skinColorDisableFlag = BeginAdvancedEditUtil.GetBoolElement(transferableGroup, transferables, skinColorDisableFlagKey);
                if (applyColor)
                {
                    result |= BeginAdvancedEditUtil.SetBoolElement(transferableGroup, transferables, skinColorDisableFlagKey, true);
                }
                result |= BeginAdvancedEditUtil.MakeImageEditable(
                    transferableGroup,
                    transferables,
                    textureKey, defaultLayerName,
                    (bitmapSize, source) =>
                        applyColor && !skinColorDisableFlag
                            ? BeginAdvancedEditUtil.ApplySkinColorModifier(bitmapSize, source, highlightColor, mainColor, shadowColor)
                            : source,
                    applyColor && !skinColorDisableFlag
                );
                return result;
            }
        }

        /// <summary>
        /// Carries the texture keys to process for one transferable; ModifyTransferable runs them
        /// in array order.
        /// </summary>
        public sealed class OverlayInput : Input
        {
            public readonly IMakeImageEditable[] makeImageEditables;

            public OverlayInput(
                string transferableId,
                string transferableGroupId,
                IEnumerable<IMakeImageEditable> makeImageEditables
            ) : base(transferableId, transferableGroupId)
            {
                // ToArray enumerates the sequence once, so later changes to the caller's
                // collection do not affect this input.
                this.makeImageEditables = makeImageEditables.ToArray();
            }
        }

        /// <summary>
        /// Contract for one texture entry. An implementation performs its element writes and the
        /// image conversion on the given group and transferables, and it reports what happened
        /// through a MakeImageEditableResult that the caller merges.
        /// </summary>
        public interface IMakeImageEditable
        {
            BeginAdvancedEditUtil.MakeImageEditableResult MakeImageEditable(
                TransferableGroup transferableGroup,
                IReadOnlyDictionary<string, Transferable> transferables,
                string defaultLayerName
            );
        }

        /// <summary>
        /// Inputs in the order given; ModifyTransferable processes them in this order.
        /// </summary>
        private readonly Input[] inputs;
        /// <summary>
        /// Passed unchanged to every MakeImageEditable call as the layer name to use.
        /// </summary>
        private readonly string defaultLayerName;

        /// <summary>
        /// The inputs collection is enumerated twice, once for the ids given to the base and once
        /// by ToArray, so both must yield the same sequence.
        /// </summary>
        public BeginAdvancedEditCommand(IReadOnlyCollection<Input> inputs, string defaultLayerName)
            : base(inputs.Select(input => input.transferableId), false)
        {
            this.inputs = inputs.ToArray();
            this.defaultLayerName = defaultLayerName;
        }

        /// <summary>
        /// Walks every key of every input and folds each key's result into one value with |=,
        /// starting from Default. The return value comes from SomethingChanged of the merged
        /// result, while MeaningfulEditHappened controls the manual update mark.
        /// </summary>
        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            IReadOnlyDictionary<string, Transferable> transferables
        )
        {
            var result = BeginAdvancedEditUtil.MakeImageEditableResult.Default();
            foreach (var input in inputs)
            {
                // The group is looked up for each input, so inputs from different groups can be
                // mixed in one command, while all of them share the same transferables dictionary.
                var transferableGroup = model.TransferableGroups[input.transferableGroupId];
                switch (input)
                {
                    case OverlayInput foreachInput:
                        foreach (var overlayInput in foreachInput.makeImageEditables)
                        {
                            result |= overlayInput.MakeImageEditable(transferableGroup, transferables, defaultLayerName);
                        }
                        break;
                    default:
                        // Any Input subclass other than OverlayInput ends the modification with an
                        // exception, after the keys of earlier inputs have already run.
                        throw new InvalidOperationException($"Unknown input: {input}");
                }
            }
            // Manual update marking depends only on meaningful edits, while the return value
            // reports any change, so a run can count as changed without this mark.
            if (result.MeaningfulEditHappened)
            {
                MarkTransferableUpdatedSinceLastRevisionManually(model);
            }
            return result.SomethingChanged;
        }
    }
}
