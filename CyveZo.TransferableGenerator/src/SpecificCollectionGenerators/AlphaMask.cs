/*
 * Builds a specific collection that masks a texture with an image. The source image and a bool
 * holding the disabled state are stored in a new collection, and a Texture carries one
 * AlphaMaskModifier that refers to both and covers the area from (0,0) to (1,1). Pointers from the
 * definition's edit keys to that image and flag go into a template collector, which is registered
 * with the group's pointer collector under a generated name. Every id comes from successive
 * GetNext calls on the bundle context's generator, so the order of the steps decides which id each
 * object receives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CyveZo.Common;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.Types;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;
using Texture = CyveZo.Common.SpecificTypes.Texture;
using CyveZo.Protobuf;
using Rect = UnityEngine.Rect;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    /// <summary>
    /// Holds only its Definition and builds a fresh collection on every Generate call, so one
    /// instance can serve many sources.
    /// </summary>
    public sealed class AlphaMask : ISpecificCollectionGenerator<AlphaMask.SourceData>
    {
        public readonly Definition definition;

        private AlphaMask(Definition definition) => this.definition = definition;

        public static AlphaMask Create(Definition definition)
            => new AlphaMask(definition);

        /// <summary>
        /// Returns a new collection. Outside it, the only effects are the ids drawn from the
        /// generator and the template entry added to the group's pointer collector.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext,
                                            SourceData sourceData)
        {
            var context = transferableContext.transferableGroupContext.bundleContext;
            var generator = context.reproductiveRandomIdGenerator;

            var templatePointerCollector = new TemplatePointerCollector();
            var specificCollection = SpecificCollection.CreateEmpty();

            // The returned key is used twice: as the mask image of the modifier and as the target
            // of the image pointer. Editing through the template therefore changes the mask
            // itself.
            var imageKey = SpecificCollectionUtil.PickImage(context,
                specificCollection,
                sourceData.Texture,
                forceOriginal: true);

            // The stored value is sourceData.disabled. Its key goes both to the modifier as
            // disableFlagId and to the bool pointer, so both read the same stored value.
            var enableFlagKey = SpecificCollectionUtil.AddBool(generator,
                specificCollection,
                sourceData.disabled);

            // All three overrides are left null, so this texture differs only by the definition's
            // merge key and its single modifier, whose priority is the shared skin alpha mask
            // constant.
            var createdTexture = new Texture
            {
                Id = generator.GetNext(),
                ImageIdOverride = null,
                MergeKey = definition.textureMergeKey,
                Modifiers = new List<TextureModifier>
                {
                    new TextureModifier(
                        id: generator.GetNext(),
                        priority: N00.TextureModifierPriorities.skinAlphaMaskPriority,
                        disableFlagId: enableFlagKey,
                        modifier: new AlphaMaskModifier
                        {
                             AlphaMaskImageId = imageKey,
                             Area = new Rect(0.0f, 0.0f, 1.0f, 1.0f)
                        }
                    )
                },
                NameOverride = null,
                ObjectNameOverride = null
            };

            specificCollection.Common.AddTexture(createdTexture);

            templatePointerCollector.Add(definition.alphaMaskImageEditKey,
                new TransferableTypeImagePointer(
                    transferableContext.transferableType,
                    imageKey)
                );
            templatePointerCollector.Add(definition.disableFlagEditKey,
                new TransferableTypeBoolPointer(
                    transferableContext.transferableType,
                    enableFlagKey)
                );

            // The entry name takes one more id from the generator, so templates get distinct names
            // as long as ids do not repeat. The pointer is keyed by the transferable generation
            // key rather than by the transferable type.
            transferableContext.transferableGroupContext.pointerCollector.Add("Template_" + generator.GetNext(),
                new GenerationKeyTemplatePointer(transferableContext.transferableGenerationKey,
                                                 TransferableGroupEditableTemplateType.AlphaMask, templatePointerCollector));
            return specificCollection;
        }

        /// <summary>
        /// Per-instance input read by Generate: Texture supplies the mask image and disabled sets
        /// the stored flag.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            public readonly bool disabled;
            public readonly LocalizedString displayName;

            public SourceImage Texture { get; }

            public SourceData(SourceImage texture,
                                bool disabled,
                                LocalizedString displayName)
            {
                this.Texture = texture;
                this.disabled = disabled;
                this.displayName = displayName;
            }

            public void Dispose() { }
        }

        /// <summary>
        /// Settings shared by every collection this generator builds: the texture merge key and the
        /// two edit keys under which the image and flag pointers are published.
        /// </summary>
        public sealed class Definition
        {
            public readonly string textureMergeKey;
            public readonly string alphaMaskImageEditKey;
            public readonly string disableFlagEditKey;
            public readonly Func<SourceImage> defaultTextureCreator;

            public Definition(
                string textureMergeKey,
                string alphaMaskImageEditKey,
                string disableFlagEditKey,
                    Func<SourceImage> defaultTextureCreator)
            {
                this.textureMergeKey = textureMergeKey;

                this.alphaMaskImageEditKey = alphaMaskImageEditKey;

                this.disableFlagEditKey = disableFlagEditKey;

                this.defaultTextureCreator = defaultTextureCreator;
            }

            public static Definition Create(
                string textureMergeKey,
                string alphaMaskImageEditKey,
                string disableFlagEditKey,
                Func<SourceImage> defaultTextureCreator)
                => new Definition(textureMergeKey,
                                    alphaMaskImageEditKey,
                                    disableFlagEditKey,
                                    defaultTextureCreator);
        }
    }
}
