/*
 * Builds a fresh specific collection holding one material override and one overlay texture laid
 * over a clear base, and registers the edit handles for both on the group's pointer collector as
 * it goes. Generate first creates the material override at the part group, part merge key and
 * submesh key that the definition names, and registers the material handles. It then adds one
 * color id and two bool ids, picks the overlay texture, and points the image, color and toggle
 * handles at the ids it made. Definition fixes the settings for one generator instance, while
 * SourceData carries the values for one item.
 */
using CyveZo.AssetStorage;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common;
using CyveZo.TransferableGenerator.EditableElement;
using CyveZo.Protobuf;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.Common.TransferableTypes;
using Material = CyveZo.Common.SpecificTypes.Material;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// Builds a material override plus an overlay texture laid over a clear base. In this
    /// generator, turning the overlay off is controlled by a separately registered flag.
    /// </summary>
    public sealed class ColorableOverlayTextureAndMaterial : ISpecificCollectionGenerator<ColorableOverlayTextureAndMaterial.SourceData>
    {
        #region TransferableProvider

        /// <summary>
        /// Holds the material values and the texture values for one generation.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            /// <summary>
            /// Handed to CreateMaterialOverride as the values of the new override; Generate takes
            /// them from here, not from the definition.
            /// </summary>
            public readonly Material.MaterialOverrideInitialValue materialOverrideValue;
            /// <summary>
            /// Its overlayColor and disabled each become a new id in the collection. Its mainImage
            /// is both the overlay and, through its Size, the size of the clear base.
            /// </summary>
            public readonly ColorableTextureValues colorableTextureValues;

            /// <summary>
            /// Both arguments are stored as given; nothing is copied, unlike the clothing source
            /// data, which copies its dictionary.
            /// </summary>
            public SourceData(
                Material.MaterialOverrideInitialValue materialOverrideValue,
                ColorableTextureValues colorableTextureValues
            )
            {
                this.materialOverrideValue = materialOverrideValue;
                this.colorableTextureValues = colorableTextureValues;
            }

            /// <summary>
            /// Nothing is held that needs releasing, so disposal does nothing.
            /// </summary>
            public void Dispose() { }
        }

        #endregion

        #region TransferableFactory

        /// <summary>
        /// Settings shared by every Generate call on one instance. The constructor is private, so
        /// Create is the only way to build one.
        /// </summary>
        public sealed class Definition
        {
            /// <summary>
            /// Passed as the merge key of the overlay texture pick.
            /// </summary>
            public readonly string textureMergeKey;
            /// <summary>
            /// Generate reads only its part group resource name, part merge key and submesh key, to
            /// locate where the material override goes.
            /// </summary>
            public readonly MaterialOverrideDef materialOverrideDef;
            public readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;
            public readonly MaterialEditDef materialEditDef;
            public readonly ColorableTextureInitialValues colorableTextureInitialValues;
            public readonly ColorableTextureEditDef colorableTextureEditDef;
            /// <summary>
            /// Passed as the priority argument of PickOverlayTextureWithBase.
            /// </summary>
            public readonly int priority;

            private Definition(
                string textureMergeKey,
                MaterialOverrideDef materialOverrideDef,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                MaterialEditDef materialEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                ColorableTextureEditDef colorableTextureEditDef,
                int priority
            )
            {
                this.textureMergeKey = textureMergeKey;
                this.materialOverrideDef = materialOverrideDef;
                this.materialOverrideInitialValue = materialOverrideInitialValue;
                this.materialEditDef = materialEditDef;
                this.colorableTextureEditDef = colorableTextureEditDef;
                this.colorableTextureInitialValues = colorableTextureInitialValues;
                this.priority = priority;
            }

            /// <summary>
            /// Forwards its arguments unchanged and in the same order, and does no checking.
            /// </summary>
            public static Definition Create(
                string textureMergeKey,
                MaterialOverrideDef materialOverrideDef,
                Material.MaterialOverrideInitialValue materialOverrideInitialValue,
                MaterialEditDef materialEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                ColorableTextureEditDef colorableTextureEditDef,
                int priority
            )
            {
                return new Definition(
                    textureMergeKey,
                    materialOverrideDef,
                    materialOverrideInitialValue,
                    materialEditDef,
                    colorableTextureInitialValues,
                    colorableTextureEditDef,
                    priority
                );
            }
        }

        /// <summary>
        /// Read-only, so every Generate call on this instance sees the same definition.
        /// </summary>
        public readonly Definition definition;

        ColorableOverlayTextureAndMaterial(Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// Does no validation; a null definition fails only later, when Generate reads
        /// definition.materialOverrideDef.
        /// </summary>
        public static ColorableOverlayTextureAndMaterial Create(Definition definition)
        {
            return new ColorableOverlayTextureAndMaterial(definition);
        }

        /// <summary>
        /// The material and texture edit handles go straight onto the group pointer collector, not
        /// into a template.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            // Taken from the bundle context, so the color and bool ids here come from the same
            // generator object that other generators on this bundle use.
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
            // Handles are added here at once rather than collected in a template first. If a later
            // step throws, the handles added before it stay registered.
            var initialPointerCollector = transferableContext.transferableGroupContext.pointerCollector;
            // Everything this call creates is added to this new, empty collection, which is also
            // the return value.
            var specificCollection = SpecificCollection.CreateEmpty();

            //MaterialOverride
            SpecificCollectionUtil.CreateMaterialOverride(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.materialOverrideDef.partGroupResourceName,
                definition.materialOverrideDef.partMergeKey,
                definition.materialOverrideDef.submeshKey,
                sourceData.materialOverrideValue,
                out var materialOverrideIdInfo
            );

            // EditDef
            definition.materialEditDef.AddToPointerCollector(
                initialPointerCollector,
                transferableContext.transferableType,
                materialOverrideIdInfo
            );


            //Color
            var overlayColorId = SpecificCollectionUtil.AddColor(generator, specificCollection, sourceData.colorableTextureValues.overlayColor);
            // Although the variable is named enabledBoolId, it is initialised from the source's
            // disabled value, and it is the id registered as the disable-flag edit handle below.
            var enabledBoolId = SpecificCollectionUtil.AddBool(generator, specificCollection, sourceData.colorableTextureValues.disabled);
            // This is a second flag, always false, passed where PickOverlayTextureWithBase expects
            // its disabled flag.
            var disabledBoolId = SpecificCollectionUtil.AddBool(generator, specificCollection, false);
            // The base is a clear texture the same size as the main image, so the overlay is laid
            // over transparent pixels.
            var clearTextureId = SpecificCollectionUtil.PickOverlayTextureWithBase(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.textureMergeKey,
                sourceData.colorableTextureValues.mainImage.Size,
                UnityEngine.Color.clear,
                sourceData.colorableTextureValues.mainImage,
                overlayColorId,
                disabledBoolId,
                enabledBoolId,
                definition.priority,
                out var finalTexturePickId
            );
            // The image handle points at finalTexturePickId from the out parameter, not at the
            // returned clearTextureId.
            initialPointerCollector.Add(
                definition.colorableTextureEditDef.mainImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, finalTexturePickId)
            );
            // Points at the same color id that was passed to the overlay pick as its overlay
            // color.
            initialPointerCollector.Add(
                definition.colorableTextureEditDef.overlayColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, overlayColorId)
            );
            // The user toggle is bound to enabledBoolId, not to the constant-false flag.
            initialPointerCollector.Add(
                definition.colorableTextureEditDef.disableFlagEditKey,
                new TransferableTypeBoolPointer(transferableContext.transferableType, enabledBoolId)
            );

            // The collection holds the override, the color, both bools and whatever the utility
            // calls added. The edit handles are not in it; they live only in the group pointer
            // collector.
            return specificCollection;
        }

        #endregion
    }
}
