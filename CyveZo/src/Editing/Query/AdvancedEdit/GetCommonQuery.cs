/*
 * Turns a list of inputs into top-level sections, one TopCategory per input, in input order. For
 * each input, the group type is resolved to a group id in the model. Every texture key then
 * appends a Texture section. The parameter keys fill one color list, and legacy keys are nested in
 * a sub-group at its end. That list becomes a single ColorGroup. Each key's Add both appends its
 * entry and returns the transferable id that owns the element. The id from the last key processed
 * names the color group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonTexturePath
    = CyveZo.Common.SpecificTypes.TexturePath;
using EditableImagePath
    = CyveZo.Common.SpecificTypes.EditableImagePath;
using Model
    = CyveZo.Common.SpecificTypes.Model;
using TransferableGroup
    = CyveZo.Common.TransferableTypes.TransferableGroup;
using IReadOnlyTransferableDictionary
    = System.Collections.Generic.IReadOnlyDictionary<string, CyveZo.Common.TransferableTypes.Transferable>;
using IBoolPath
    = CyveZo.Common.TransferableTypes.Path.IBoolPath;
using IColorPath
    = CyveZo.Common.TransferableTypes.Path.IColorPath;
using IFloatPath
    = CyveZo.Common.TransferableTypes.Path.IFloatPath;
using IImagePath
    = CyveZo.Common.TransferableTypes.Path.IImagePath;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class GetCommonQuery : ISyncQuery<Result>
    {
        /// <summary>
        /// Copied to an array once at construction, so later changes to the caller's sequence do
        /// not affect Execute.
        /// </summary>
        private readonly Input[] _inputs;

        public GetCommonQuery(IEnumerable<Input> inputs)
        {
            _inputs
                = inputs.ToArray();
        }

        public Result Execute(Model model)
        {
            var categories
                = new List<ISection>();

            // The position is kept because the same group type may appear in several inputs. For
            // group "G" at position 2, the key becomes "TopCategory_G_2" and the color group id
            // becomes "<transferableId>_ColorGroup_2".
            foreach ((var input, var index) in _inputs.Select((x, i) => (x, i)))
            {
                var transferableGroupId
                    = model.GetTransferableGroupIdOfType(input.transferableGroupType);
                var transferableGroup = model.TransferableGroups[transferableGroupId];
                var children = new List<ISection>();

                // Texture sections come first in children, in the order of the input's texture
                // keys; their returned ids are not used.
                foreach (var textureKey in input.textureKeys)
                {
                    textureKey
                        .Add(children, transferableGroupId, transferableGroup, model.Transferables);
                }

                // A color group is built only when at least one regular or legacy key exists;
                // otherwise the category holds textures alone.
                if (input.parameterKeys.Length > 0 || input.legacyParameterKeys.Length > 0)
                {
                    // Overwritten by each key's Add, so after both loops it holds the id returned
                    // by the last key processed. That is the last legacy key when any exist,
                    // otherwise the last regular key.
                    string transferableId = null;
                    var colors = new List<IColor>();

                    foreach (var parameterKey in input.parameterKeys)
                    {
                        transferableId = parameterKey.Add(colors, transferableGroupId, transferableGroup);
                    }
                    // Legacy entries go into their own list and are wrapped as one sub-group. That
                    // sub-group is appended after all regular entries.
                    if (input.legacyParameterKeys.Length > 0)
                    {
                        var legacyColors = new List<IColor>();

                        foreach (var parameterKey in input.legacyParameterKeys)
                        {
                            transferableId = parameterKey.Add(legacyColors, transferableGroupId, transferableGroup);
                        }

                        colors.Add(new ColorSubGroup("Common.Editable.LegacyColorChanger", legacyColors));
                    }

                    // Reached only when at least one key ran, so a null here means the last Add
                    // returned null.
                    if (transferableId == null)
                    {
                        throw new InvalidOperationException("Logic error for transferableId");
                    }

                    // The group's first argument is the owning transferable id. The second is made
                    // unique per input by the index.
                    children.Add(
                        new ColorGroup(
                            transferableId,
                            $"{transferableId}_ColorGroup_{index}",
                            "GUI.AvatarEditor.TextureEditor.TextureEditorViewModel.ColorConfig",
                            colors));
                }

                categories.Add(
                    new TopCategory(
                        $"TopCategory_{transferableGroupId}_{index}",
                        input.translationKey,
                        children));
            }

            return new Result(categories);
        }

        /// <summary>
        /// Describes one category to build: the group type to resolve, its label, and the keys for
        /// parameters, legacy parameters and textures. Every sequence is copied to an array, so
        /// each must be non-null.
        /// </summary>
        public sealed class Input
        {
            public readonly string transferableGroupType;
            public readonly string translationKey;
            public readonly IParameterKey[] parameterKeys;
            public readonly IParameterKey[] legacyParameterKeys;
            public readonly TextureKey[] textureKeys;

            public Input
                (string transferableGroupType,
                string translationKey,
                IEnumerable<IParameterKey> parameterKeys,
                IEnumerable<IParameterKey> legacyParameterKeys,
                IEnumerable<TextureKey> textureKeys)
            {
                this.transferableGroupType
                    = transferableGroupType;
                this.translationKey
                    = translationKey;
                this.parameterKeys
                    = parameterKeys.ToArray();
                this.legacyParameterKeys
                    = legacyParameterKeys.ToArray();
                this.textureKeys
                    = textureKeys.ToArray();
            }

            /// <summary>
            /// Common contract for parameter keys. Add appends one entry to the destination and
            /// returns the id of the transferable that owns the element in the group.
            /// </summary>
            public interface IParameterKey
            {
                string Add(List<IColor> destination, string transferableGroupId, TransferableGroup transferableGroup);
            }

            /// <summary>
            /// Shared base for keys whose entry can be switched off through a separate boolean
            /// element. BodyPath is the path type of the value itself.
            /// </summary>
            public abstract class ParameterKeyWithDisableFlag<BodyPath> : IParameterKey
            {
                public readonly BodyPath bodyKey;
                public readonly IBoolPath disableFlagKey;
                public readonly string translationKey;

                public abstract string Add(List<IColor> destination, string transferableGroupId, TransferableGroup transferableGroup);

                public ParameterKeyWithDisableFlag(BodyPath bodyKey, IBoolPath disableFlagKey, string translationKey)
                {
                    this.bodyKey = bodyKey;
                    this.disableFlagKey = disableFlagKey;
                    this.translationKey = translationKey;
                }
            }
            /// <summary>
            /// A plain boolean parameter with no disable flag. It still goes into the color list,
            /// since CommonBool is accepted there as an IColor.
            /// </summary>
            public sealed class BoolKey : IParameterKey
            {
                public readonly IBoolPath bodyKey;
                public readonly string translationKey;

                public BoolKey(IBoolPath bodyKey, string translationKey)
                {
                    this.bodyKey = bodyKey;
                    this.translationKey = translationKey;
                }

                public string Add(List<IColor> destination, string transferableGroupId, TransferableGroup transferableGroup)
                {
                    destination.Add(
                        new CommonBool(
                            transferableGroupId,
                            bodyKey,
                            translationKey));
                    // The entry is added before the lookup. The lookup only supplies the owning
                    // transferable id, and its second out value is discarded.
                    transferableGroup.GetBoolElement(bodyKey, out var returnedTransferableId, out _);
                    return returnedTransferableId;
                }
            }
            /// <summary>
            /// A color parameter with a disable flag; the color path is used both for the entry and
            /// for finding the owning transferable.
            /// </summary>
            public sealed class ColorKey : ParameterKeyWithDisableFlag<IColorPath>
            {
                public ColorKey(IColorPath bodyKey, IBoolPath disableFlagKey, string translationKey)
                : base(bodyKey, disableFlagKey, translationKey)
                {
                }

                public override string Add(List<IColor> destination, string transferableGroupId, TransferableGroup transferableGroup)
                {
                    destination.Add(
                        new CommonColor(
                            transferableGroupId,
                            bodyKey,
                            disableFlagKey,
                            translationKey));
                    transferableGroup.GetColorElement(bodyKey, out var returnedTransferableId, out _);
                    return returnedTransferableId;
                }
            }
            /// <summary>
            /// A float parameter with a disable flag, listed among colors through CommonFloat.
            /// </summary>
            public sealed class FloatKey : ParameterKeyWithDisableFlag<IFloatPath>
            {
                public FloatKey(IFloatPath bodyKey, IBoolPath disableFlagKey, string translationKey)
                : base(bodyKey, disableFlagKey, translationKey)
                {
                }

                public override string Add(List<IColor> destination, string transferableGroupId, TransferableGroup transferableGroup)
                {
                    destination.Add(
                        new CommonFloat(
                            transferableGroupId,
                            bodyKey,
                            disableFlagKey,
                            translationKey));
                    transferableGroup.GetFloatElement(bodyKey, out var returnedTransferableId, out _);
                    return returnedTransferableId;
                }
            }
            /// <summary>
            /// An image reference that becomes a Texture section; its Add appends to the section
            /// list, not to the color list.
            /// </summary>
            public sealed class TextureKey
            {
                public readonly IImagePath bodyKey;
                public readonly string translationKey;

                public TextureKey(IImagePath bodyKey, string translationKey)
                {
                    this.bodyKey = bodyKey;
                    this.translationKey = translationKey;
                }

                public string Add(
                    List<ISection> destination,
                    string transferableGroupId,
                    TransferableGroup transferableGroup,
                    IReadOnlyTransferableDictionary transferables)
                {
                    // Both outputs are used here: the owning transferable id and the image id.
                    transferableGroup.GetImageElement(bodyKey, out var returnedTransferableId, out var imageId);

                    // The transferable that owns the image supplies every texture path referring
                    // to it; the Texture copies them to an array.
                    var texturePaths = transferables[returnedTransferableId].GetTexturePathsReferringImage(imageId);
                    var editablePath = new EditableImagePath(returnedTransferableId, imageId);
                    destination.Add(
                        new Texture(editablePath, translationKey, texturePaths, null));

                    return returnedTransferableId;
                }
            }
        }
    }
}
