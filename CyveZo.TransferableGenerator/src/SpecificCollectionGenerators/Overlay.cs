/*
 * Builds a SpecificCollection for a colorable overlay texture: one color, two flags and a texture
 * picked by shared utility code, with no material override. An Overlay is created from an
 * immutable Definition. Each Generate call creates a fresh collection and hands the bundle
 * context's id generator to the utility calls. It then registers the image, the color and the
 * disable flag with the group's pointer collector under the Definition's edit keys.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    public sealed class Overlay : ISpecificCollectionGenerator<Overlay.SourceData>
    {
        public sealed class SourceData : ISourceData
        {
            ///<summary>Overlayに重ねる色と、Overlay自体の有無を上書きした<see cref="ColorableTextureValues"/>です。</summary>
            public ColorableTextureValues ColorableTextureValues { get; }

            public SourceData(ColorableTextureValues colorableTextureValues)
            {
                ColorableTextureValues = colorableTextureValues;
            }

            public void Dispose()
            {
            }
        }

        /// <summary>
        /// Fixed setup for one overlay slot. It holds the texture merge key, the edit keys for the
        /// image, color and disable flag, and the priority passed to PickOverlayTexture.
        /// </summary>
        public sealed class Definition
        {
            public readonly string textureMergeKey;
            public readonly ColorableTextureEditDef colorableTextureEditDef;
            public readonly ColorableTextureInitialValues colorableTextureInitialValues;
            public readonly int overlayPriority;


            public Definition(string textureMergeKey,
                ColorableTextureEditDef colorableTextureEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                int overlayPriority)
            {
                this.textureMergeKey = textureMergeKey;
                this.colorableTextureEditDef = colorableTextureEditDef;
                this.colorableTextureInitialValues = colorableTextureInitialValues;
                this.overlayPriority = overlayPriority;
            }

            public static Definition Create(
                string textureMergeKey,
                ColorableTextureEditDef colorableTextureEditDef,
                ColorableTextureInitialValues colorableTextureInitialValues,
                int overlayPriority)
            {
                return new Definition(textureMergeKey, colorableTextureEditDef, colorableTextureInitialValues, overlayPriority);
            }
        }

        public readonly Definition definition;

        private Overlay(Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// The only way to build an Overlay, because its constructor is private; Definition, by
        /// contrast, has both a public constructor and Create.
        /// </summary>
        public static Overlay Create(Definition definition)
        {
            return new Overlay(definition);
        }


        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            var generator = transferableContext.transferableGroupContext.bundleContext.reproductiveRandomIdGenerator;

            var pointerCollector = transferableContext.transferableGroupContext.pointerCollector;
            var specificCollection = SpecificCollection.CreateEmpty();

            // The color and both flags are added in a fixed order before PickOverlayTexture runs,
            // and each call is handed the same generator. Keeping this order keeps the id
            // assignment the same.
            var colorId = SpecificCollectionUtil.AddColor(
                generator, specificCollection, sourceData.ColorableTextureValues.overlayColor);
            // The multi flag is always created as false, and no pointer is registered for it
            // below. It is therefore fixed for this overlay and cannot be reached through the edit
            // keys.
            var multiFlagId = SpecificCollectionUtil.AddBool(
                generator, specificCollection, false);
            var disableFlagId = SpecificCollectionUtil.AddBool(
                generator, specificCollection, sourceData.ColorableTextureValues.disabled);
            // The out value overlayTextureId is the id that the image pointer below refers to.
            SpecificCollectionUtil.PickOverlayTexture(
                transferableContext.transferableGroupContext.bundleContext,
                specificCollection,
                definition.textureMergeKey,
                sourceData.ColorableTextureValues.mainImage,
                colorId,
                multiFlagId,
                disableFlagId,
                definition.overlayPriority,
                out var overlayTextureId);
            // Three pointers are registered, one for each edit key in colorableTextureEditDef.
            // Each pairs the transferable type with an id from above, so editing code can find the
            // image, the color and the disable flag by key.
            pointerCollector.Add(definition.colorableTextureEditDef.mainImageEditKey, new TransferableTypeImagePointer(transferableContext.transferableType, overlayTextureId));
            pointerCollector.Add(definition.colorableTextureEditDef.overlayColorEditKey, new TransferableTypeColorPointer(transferableContext.transferableType, colorId));
            pointerCollector.Add(definition.colorableTextureEditDef.disableFlagEditKey, new TransferableTypeBoolPointer(transferableContext.transferableType, disableFlagId));

            return specificCollection;
        }
    }
}
