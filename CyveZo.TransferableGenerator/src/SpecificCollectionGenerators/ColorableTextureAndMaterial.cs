/*
 * Builds a fresh specific collection holding one material override and one colorable texture, and
 * registers edit handles on the group's pointer collector as each piece is made. Generate first
 * creates the override at the part group, part merge key and submesh key that the definition
 * names, and registers the material handles. It then adds an overlay color id and a disabled flag
 * id, picks the texture under the definition's merge key and priority, and points the image, color
 * and toggle handles at the ids that result. Definition is fixed per generator instance, while
 * SourceData carries the values for one item.
 */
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
    /// Builds a material override plus one colorable texture selected by the definition's merge
    /// key.
    /// </summary>
    public sealed class ColorableTextureAndMaterial : ISpecificCollectionGenerator<ColorableTextureAndMaterial.SourceData>
    {
        #region TransferableProvider

        /// <summary>
        /// Holds the material values and the texture values for one generation.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            /// <summary>
            /// Handed to CreateMaterialOverride as the values of the new override.
            /// </summary>
            public readonly Material.MaterialOverrideInitialValue materialOverrideValue;
            /// <summary>
            /// Its overlay color and disabled flag each become a new id in the collection. Its main
            /// image is the texture passed to the pick.
            /// </summary>
            public readonly ColorableTextureValues colorableTextureValues;

            /// <summary>
            /// Both references are stored as given; nothing is copied.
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
            /// Forwarded as the merge key argument of PickColorableTexture.
            /// </summary>
            public readonly string textureMergeKey;
            /// <summary>
            /// Generate reads only its part group resource name, part merge key and submesh key, to
            /// place the material override.
            /// </summary>
            public readonly MaterialOverrideDef materialOverrideDef;
            public readonly Material.MaterialOverrideInitialValue materialOverrideInitialValue;
            public readonly MaterialEditDef materialEditDef;
            public readonly ColorableTextureInitialValues colorableTextureInitialValues;
            public readonly ColorableTextureEditDef colorableTextureEditDef;
            /// <summary>
            /// Forwarded as the priority argument of PickColorableTexture.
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
        /// Read-only, so every Generate call on this instance uses the same settings.
        /// </summary>
        public readonly Definition definition;

        ColorableTextureAndMaterial(Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// Does no validation; a null definition fails only when Generate first reads
        /// definition.materialOverrideDef.
        /// </summary>
        public static ColorableTextureAndMaterial Create(Definition definition)
        {
            return new ColorableTextureAndMaterial(definition);
        }

        /// <summary>
        /// Edit handles are added straight to the group pointer collector, so they are in place
        /// even if the caller discards the returned collection.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            // Taken from the bundle context, so the color and bool ids drawn here come from the
            // generator object shared across that bundle.
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;
            // Handles are registered here in order: material, then image, then color, then toggle.
            // Any handle added before a step that throws stays registered.
            var initialPointerCollector = transferableContext.transferableGroupContext.pointerCollector;
            // Every id created below is added to this new collection, which is returned at the
            // end.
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
            // Stores the source's disabled value unchanged; for example, a source with disabled
            // true stores true under this new id.
            var disabledBoolId = SpecificCollectionUtil.AddBool(generator, specificCollection, sourceData.colorableTextureValues.disabled);
            // The returned pick id is unused; the image edit handle points at finalTexturePickId
            // instead.
            var texturePickId = SpecificCollectionUtil.PickColorableTexture(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.textureMergeKey,
                sourceData.colorableTextureValues.mainImage,
                overlayColorId,
                disabledBoolId,
                definition.priority,
                out var finalTexturePickId
            );
            // The image handle targets the final pick id from the out parameter.
            initialPointerCollector.Add(
                definition.colorableTextureEditDef.mainImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, finalTexturePickId)
            );
            // Points at the same color id that was passed to the texture pick as its overlay
            // color.
            initialPointerCollector.Add(
                definition.colorableTextureEditDef.overlayColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType, overlayColorId)
            );
            // Unlike the overlay variant, the toggle handle is the same flag the texture pick
            // reads.
            initialPointerCollector.Add(
                definition.colorableTextureEditDef.disableFlagEditKey,
                new TransferableTypeBoolPointer(transferableContext.transferableType, disabledBoolId)
            );

            // The returned collection holds the override, the color, the flag and whatever the
            // utility calls added. The edit handles are only in the group pointer collector.
            return specificCollection;
        }

        #endregion
    }
}
