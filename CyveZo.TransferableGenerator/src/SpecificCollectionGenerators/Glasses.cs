/*
 * Builds the transferable collection for a glasses item from per-item source values and fixed
 * product settings. Generate resolves the preset by name and creates a clothing part group with
 * material overrides keyed by the frame and lens submesh keys. It then copies blend shapes and
 * wires a colourable main/shade texture and a matcap texture into each of the two materials. Every
 * editable id or pointer goes into one TemplatePointerCollector under keys from the Definition.
 * That collector is registered once as a Glasses template in the group's pointer collector.
 * Definition is shared across calls, while SourceData carries one call's input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.AssetStorage;
using CyveZo.Common;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using static CyveZo.Common.SpecificTypes.Part;
using CyveZo.Common.TransferableTypes;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.Restorable;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;
using PartGroup = CyveZo.Common.SpecificTypes.PartGroup;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    // 眼鏡
    public sealed class Glasses : ISpecificCollectionGenerator<Glasses.SourceData>
    {
        /// <summary>
        /// Input for one glasses generation: the source preset name, blend shape values, and the
        /// frame and lens material and texture values.
        /// </summary>
        public sealed class SourceData : ISourceData
        {
            /// <summary>
            /// Generate passes this string to AssetCatalog.GetAssetByName, so it holds a catalog
            /// name rather than an asset id. SetBlendShapeOverrides receives the same raw string.
            /// </summary>
            public readonly string partGroupPresetId;
            /// <summary>
            /// Kept private so that callers reach it only through the read-only BlendShapeValues
            /// view. It holds its own copy, filled in the constructor.
            /// </summary>
            private readonly Dictionary<string, float> blendShapeValues;

            /// <summary>
            /// These per-item values are what Generate puts into keyToInitialValues, under the
            /// Definition's frame and lens submesh keys. The Definition fields of the same name are
            /// not read there.
            /// </summary>
            public readonly MaterialOverrideInitialValue frameMaterialOverrideInitialValue;
            public readonly MaterialOverrideInitialValue lensMaterialOverrideInitialValue;

            /// <summary>
            /// Generate reads overlayColor, disabled and mainImage from these values to create a
            /// colour entry, a bool entry and a colourable texture for the frame.
            /// </summary>
            public readonly ColorableTextureValues frameColorableTextureValues;

            public readonly ColorableTextureValues lensColorableTextureValues;

            /// <summary>
            /// Image picked into the collection for the frame material's MatcapAdd slot.
            /// </summary>
            public SourceImage FrameMatcapTexture { get; }

            public SourceImage LensMatcapTexture { get; }

            /// <summary>
            /// Passed to Clothing.CopyClothingBlendShape together with the part's own blend shape
            /// value set.
            /// </summary>
            public IReadOnlyDictionary<string, float> BlendShapeValues => blendShapeValues;

            public SourceData(
                SourceImage frameMatcapTexture,
                SourceImage lensMatcapTexture,
                string partGroupPresetId,
                IReadOnlyDictionary<string, float> blendShapeValues,
                MaterialOverrideInitialValue frameMaterialOverrideInitialValue,
                MaterialOverrideInitialValue lensMaterialOverrideInitialValue,
                ColorableTextureValues frameColorableTextureValues,
                ColorableTextureValues lensColorableTextureValues)
            {
                // Apart from the blend shape dictionary below, each argument is assigned as given.
                this.FrameMatcapTexture = frameMatcapTexture;
                this.LensMatcapTexture = lensMatcapTexture;
                this.partGroupPresetId = partGroupPresetId;
                // Copies the caller's dictionary so that later changes to it do not reach this
                // instance; throws if blendShapeValues is null.
                this.blendShapeValues = blendShapeValues.ToDictionary(pair => pair.Key, pair => pair.Value);
                this.frameMaterialOverrideInitialValue = frameMaterialOverrideInitialValue;
                this.lensMaterialOverrideInitialValue = lensMaterialOverrideInitialValue;
                this.frameColorableTextureValues = frameColorableTextureValues;
                this.lensColorableTextureValues = lensColorableTextureValues;
            }

            #region IDisposable メソッド

            /// <summary>
            /// Holds no unmanaged resources, so there is nothing to release.
            /// </summary>
            public void Dispose()
            {
            }

            #endregion
        }

        /// <summary>
        /// Fixed per-product settings: edit definitions and keys, submesh keys and priorities for
        /// the frame and the lens.
        /// </summary>
        public sealed class Definition
        {
            /// <summary>
            /// Generate uses each material edit def to add edit pointers, bound to the override id
            /// info that the setup reports for its submesh key.
            /// </summary>
            public readonly MaterialEditDef frameMaterialEditDef;
            public readonly MaterialEditDef lensMaterialEditDef;
            /// <summary>
            /// Keys under which Generate records the frame and lens matcap image pointers in the
            /// template collector.
            /// </summary>
            public readonly string frameMatcapTextureEditKey;
            public readonly string lensMatcapTextureEditKey;
            public readonly Func<SourceImage> frameMatcapTextureCreator;
            public readonly Func<SourceImage> lensMatcapTextureCreator;

            public readonly MaterialOverrideInitialValue frameMaterialOverrideInitialValue;
            public readonly MaterialOverrideInitialValue lensMaterialOverrideInitialValue;

            /// <summary>
            /// Supplies the three edit keys mainImageEditKey, overlayColorEditKey and
            /// disableFlagEditKey, which Generate uses for the frame's colourable texture pointers.
            /// </summary>
            public readonly ColorableTextureEditDef frameColorableTextureEditDef;
            public readonly ColorableTextureInitialValues frameColorableTextureInitialValues;

            public readonly ColorableTextureEditDef lensColorableTextureEditDef;
            public readonly ColorableTextureInitialValues lensColorableTextureInitialValues;

            /// <summary>
            /// Each key must be present in SubmeshKeyToMaterialOverrideIdInfo and in
            /// part.MaterialOverrides, or the indexers in Generate throw. The two keys must also
            /// differ, as the Dictionary.Add calls require.
            /// </summary>
            public readonly string frameSubmeshKey;
            public readonly string lensSubmeshKey;

            /// <summary>
            /// Passed as the priority argument of PickColorableTexture, for the frame and the lens
            /// respectively.
            /// </summary>
            public readonly int framePriority;
            public readonly int lensPriority;

            private Definition(
                MaterialEditDef frameMaterialEditDef,
                MaterialEditDef lensMaterialEditDef,
                string frameMatcapTextureEditKey,
                string lensMatcapTextureEditKey,
                Func<SourceImage> frameMatcapTextureCreator,
                Func<SourceImage> lensMatcapTextureCreator,
                MaterialOverrideInitialValue frameMaterialOverrideInitialValue,
                MaterialOverrideInitialValue lensMaterialOverrideInitialValue,
                ColorableTextureEditDef frameColorableTextureEditDef,
                ColorableTextureInitialValues frameColorableTextureInitialValues,
                ColorableTextureEditDef lensColorableTextureEditDef,
                ColorableTextureInitialValues lensColorableTextureInitialValues,
                string frameSubmeshKey,
                string lensSubmeshKey,
                int framePriority,
                int lensPriority)
            {
                this.frameMaterialEditDef = frameMaterialEditDef;
                this.lensMaterialEditDef = lensMaterialEditDef;
                this.frameMatcapTextureEditKey = frameMatcapTextureEditKey;
                this.lensMatcapTextureEditKey = lensMatcapTextureEditKey;
                this.frameMatcapTextureCreator = frameMatcapTextureCreator;
                this.lensMatcapTextureCreator = lensMatcapTextureCreator;
                this.frameMaterialOverrideInitialValue = frameMaterialOverrideInitialValue;
                this.lensMaterialOverrideInitialValue = lensMaterialOverrideInitialValue;
                this.frameColorableTextureEditDef = frameColorableTextureEditDef;
                this.frameColorableTextureInitialValues = frameColorableTextureInitialValues;
                this.lensColorableTextureEditDef = lensColorableTextureEditDef;
                this.lensColorableTextureInitialValues = lensColorableTextureInitialValues;
                this.frameSubmeshKey = frameSubmeshKey;
                this.lensSubmeshKey = lensSubmeshKey;
                this.framePriority = framePriority;
                this.lensPriority = lensPriority;
            }

            /// <summary>
            /// Only this factory builds a Definition; it passes every argument through unchanged.
            /// </summary>
            public static Definition Create(
                MaterialEditDef frameMaterialEditDef,
                MaterialEditDef lensMaterialEditDef,
                string frameMatcapTextureEditKey,
                string lensMatcapTextureEditKey,
                Func<SourceImage> frameMatcapTextureCreator,
                Func<SourceImage> lensMatcapTextureCreator,
                MaterialOverrideInitialValue frameMaterialOverrideInitialValue,
                MaterialOverrideInitialValue lensMaterialOverrideInitialValue,
                ColorableTextureEditDef frameColorableTextureEditDef,
                ColorableTextureInitialValues frameColorableTextureInitialValues,
                ColorableTextureEditDef lensColorableTextureEditDef,
                ColorableTextureInitialValues lensColorableTextureInitialValues,
                string frameSubmeshKey,
                string lensSubmeshKey,
                int framePriority,
                int lensPriority)
            {
                return new Definition(
                    frameMaterialEditDef,
                    lensMaterialEditDef,
                    frameMatcapTextureEditKey,
                    lensMatcapTextureEditKey,
                    frameMatcapTextureCreator,
                    lensMatcapTextureCreator,
                    frameMaterialOverrideInitialValue,
                    lensMaterialOverrideInitialValue,
                    frameColorableTextureEditDef,
                    frameColorableTextureInitialValues,
                    lensColorableTextureEditDef,
                    lensColorableTextureInitialValues,
                    frameSubmeshKey,
                    lensSubmeshKey,
                    framePriority,
                    lensPriority);
            }
        }

        /// <summary>
        /// Set once by Create and only read by Generate, so one Glasses instance can serve many
        /// Generate calls.
        /// </summary>
        public readonly Definition definition;

        private Glasses(Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// The constructor is private, so this factory is the only way to get an instance.
        /// </summary>
        public static Glasses Create(Definition definition)
        {
            return new Glasses(definition);
        }

        /// <summary>
        /// Builds a collection with one part group for the glasses, then records every editable
        /// element under a single Clothing template.
        /// </summary>
        public SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            // Both services come from the bundle context reached through the transferable context
            // chain. A null link anywhere in that chain throws here.
            var assetStorage = transferableContext.transferableGroupContext.bundleContext.context.assetStorage;
            // This one generator is handed to every id-producing call below. The order of those
            // calls therefore decides the order in which ids are drawn from it.
            var reproductiveRandomIdGenerator = transferableContext.transferableGroupContext.bundleContext
                .reproductiveRandomIdGenerator;

            // Collects this item's edit pointers. At the end it becomes the payload of the single
            // template pointer.
            var templatePointerCollector = new TemplatePointerCollector();

            // Starts empty and is filled in place by the calls below. It is the value Generate
            // returns.
            var specificCollection = SpecificCollection.CreateEmpty();

            // The source carries a catalog name, and it is resolved to the asset id here.
            var partGroupPresetId = assetStorage.AssetCatalog.GetAssetByName(sourceData.partGroupPresetId).id;
            // Gives PartGroup.CreateForClothing access to the asset storage while it builds the
            // part group.
            var restorationInfo = new RestorationInfo(assetStorage, new AsyncResourceRequestOption(null));
            // Maps each submesh key to the per-item initial material values for that submesh.
            var keyToInitialValues = new Dictionary<string, MaterialOverrideInitialValue>();
            // Dictionary.Add throws if frameSubmeshKey and lensSubmeshKey are equal, so the two
            // keys must differ.
            keyToInitialValues.Add(definition.frameSubmeshKey, sourceData.frameMaterialOverrideInitialValue);
            keyToInitialValues.Add(definition.lensSubmeshKey, sourceData.lensMaterialOverrideInitialValue);
            // The same setup object is passed into part group creation and then read back for the
            // frame and lens id infos.
            var materialOverrideSetup = new KeyedMaterialSetup(keyToInitialValues);
            // Creating the part group fills SubmeshKeyToMaterialOverrideIdInfo, which is read
            // right below, so this call must come first.
            var partGroup = PartGroup.CreateForClothing(
                restorationInfo,
                specificCollection.Common,
                reproductiveRandomIdGenerator,
                partGroupPresetId,
                materialOverrideSetup);
            // The indexer throws KeyNotFoundException if the setup holds no entry for the key.
            var frameMaterialOverrideIdInfo =
                materialOverrideSetup.SubmeshKeyToMaterialOverrideIdInfo[definition.frameSubmeshKey];
            var lensMaterialOverrideIdInfo =
                materialOverrideSetup.SubmeshKeyToMaterialOverrideIdInfo[definition.lensSubmeshKey];

            // Only the first part override is used; the preset is expected to hold one part.
            var part = partGroup.PartOverrides.First().Value.OverridePart;
            // Loads the blend shape value set of the part's asset, which serves as the source set
            // for the blend shape copy below.
            var partBlendShapeValueSet =
                assetStorage.GetAsset<BlendShapeValueSet, CyveZo.Protobuf.BlendShapeValueSet>(
                    part.Asset.BlendShapeValueSetId);

            // Frame and lens edit defs each register their pointers against the override id info
            // of their own submesh.
            definition.frameMaterialEditDef.AddToTemplatePointerCollector(templatePointerCollector,
                transferableContext.transferableType, frameMaterialOverrideIdInfo);
            definition.lensMaterialEditDef.AddToTemplatePointerCollector(templatePointerCollector,
                transferableContext.transferableType, lensMaterialOverrideIdInfo);

            // Blend shape values must be copied after the material edit pointers are added and
            // before the preset overrides are applied.
            Clothing.CopyClothingBlendShape(reproductiveRandomIdGenerator, templatePointerCollector,
                transferableContext.transferableType,
                specificCollection, part, sourceData.BlendShapeValues, partBlendShapeValueSet);
            // Receives the source name string, not the resolved asset id computed above.
            SetBlendShapeOverrides(reproductiveRandomIdGenerator, specificCollection, sourceData.partGroupPresetId);

            // Counts the submeshes of the mesh asset that the chosen part refers to.
            var submeshCount = assetStorage.GetAsset<MeshAsset, CyveZo.Protobuf.Mesh>(part.Asset.MeshId).Mesh
                .Submeshes.Count();
            // The code handles exactly one frame submesh and one lens submesh, so any other mesh
            // layout is refused.
            if (submeshCount != 2)
            {
                // Thrown after the part group and blend shapes are already in the collection. The
                // caller should discard the collection.
                throw new InvalidOperationException("submeshCount is expected to be 2");
            }

            // The cast assumes both submesh overrides are NonRemovableOverride; any other override
            // type throws InvalidCastException.
            var frameMaterialOverrideId =
                ((NonRemovableOverride) part.MaterialOverrides[definition.frameSubmeshKey])
                .OverrideWithDisableFlag.OverrideValueId;
            // The override value id taken from the part indexes the collection's material table.
            // The texture slots below are set on the material found here.
            var frameMaterial = specificCollection.Common.Materials[frameMaterialOverrideId];

            var lensMaterialOverrideId =
                ((NonRemovableOverride) part.MaterialOverrides[definition.lensSubmeshKey])
                .OverrideWithDisableFlag.OverrideValueId;
            var lensMaterial = specificCollection.Common.Materials[lensMaterialOverrideId];

            // The matcap image is stored in the collection, and the out pointer is registered
            // later as an editable element.
            var frameMatcapImageId = SpecificCollectionUtil.PickTexture(
                transferableContext.transferableGroupContext.bundleContext, specificCollection, null,
                sourceData.FrameMatcapTexture, true,
                out var frameMatcapImageIdPointer);

            // Adds the overlay colour entry and returns its id. The same id is later wrapped
            // directly in a colour pointer.
            var frameColorableOverlayColorId = SpecificCollectionUtil.AddColor(
                reproductiveRandomIdGenerator,
                specificCollection,
                sourceData.frameColorableTextureValues.overlayColor);
            // Adds the disable flag entry and returns its id, later exposed as a bool pointer.
            var frameColorableOverlayColorDisableFlagId = SpecificCollectionUtil.AddBool(
                reproductiveRandomIdGenerator,
                specificCollection,
                sourceData.frameColorableTextureValues.disabled);
            // Overlay colour and disable flag ids must exist before this call, because the
            // colourable texture refers to them.
            var frameColorableMainImageId = SpecificCollectionUtil.PickColorableTexture(
                transferableContext.transferableGroupContext.bundleContext, specificCollection, null,
                sourceData.frameColorableTextureValues.mainImage, frameColorableOverlayColorId,
                frameColorableOverlayColorDisableFlagId, definition.framePriority,
                out var frameColorableMainImageIdPointer);

            // Same call as for the frame, with the same true argument, applied to the lens matcap
            // image.
            var lensMatcapImageId =
                SpecificCollectionUtil.PickTexture(transferableContext.transferableGroupContext.bundleContext,
                    specificCollection, null, sourceData.LensMatcapTexture, true, out var lensMatcapImageIdPointer);

            // The lens follows the frame's order: colour, then flag, then colourable texture.
            var lensColorableOverlayColorId = SpecificCollectionUtil.AddColor(
                reproductiveRandomIdGenerator,
                specificCollection,
                sourceData.lensColorableTextureValues.overlayColor);
            var lensColorableOverlayColorDisableFlagId = SpecificCollectionUtil.AddBool(
                reproductiveRandomIdGenerator,
                specificCollection,
                sourceData.lensColorableTextureValues.disabled);
            // Uses the lens priority from the Definition, which can differ from the frame
            // priority.
            var lensColorableMainImageId = SpecificCollectionUtil.PickColorableTexture(
                transferableContext.transferableGroupContext.bundleContext, specificCollection, null,
                sourceData.lensColorableTextureValues.mainImage, lensColorableOverlayColorId,
                lensColorableOverlayColorDisableFlagId, definition.lensPriority,
                out var lensColorableMainImageIdPointer);

            // Each parameter slot is added first so the indexer lookups below can find it.
            frameMaterial.AddTextureParameterOverrride("MainTexture", new TextureParameterOverride());
            frameMaterial.AddTextureParameterOverrride("ShadeTexture", new TextureParameterOverride());
            frameMaterial.AddTextureParameterOverrride("MatcapAdd", new TextureParameterOverride());

            // The lens material gets the same three slots as the frame.
            lensMaterial.AddTextureParameterOverrride("MainTexture", new TextureParameterOverride());
            lensMaterial.AddTextureParameterOverrride("ShadeTexture", new TextureParameterOverride());
            lensMaterial.AddTextureParameterOverrride("MatcapAdd", new TextureParameterOverride());

            // The frame's MainTexture points at the colourable image id. That id carries the
            // overlay colour and the disable flag.
            frameMaterial.TextureOverrideParameters["MainTexture"]
                .SetSpecificOverrideId(frameColorableMainImageId);
            // Main and shade textures share one image, so a single user edit recolours both.
            frameMaterial.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(frameColorableMainImageId);
            // MatcapAdd takes the plain matcap image, which has no colour or flag attached.
            frameMaterial.TextureOverrideParameters["MatcapAdd"].SetSpecificOverrideId(frameMatcapImageId);

            // The lens wiring mirrors the frame wiring: colourable image for main and shade, plain
            // matcap for MatcapAdd.
            lensMaterial.TextureOverrideParameters["MainTexture"].SetSpecificOverrideId(lensColorableMainImageId);
            lensMaterial.TextureOverrideParameters["ShadeTexture"].SetSpecificOverrideId(lensColorableMainImageId);
            lensMaterial.TextureOverrideParameters["MatcapAdd"].SetSpecificOverrideId(lensMatcapImageId);

            // Edit keys come from the Definition; each one maps to the id or pointer that a user
            // can change later.
            templatePointerCollector.Add(definition.frameMatcapTextureEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, frameMatcapImageIdPointer));
            templatePointerCollector.Add(definition.lensMatcapTextureEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType, lensMatcapImageIdPointer));

            // The image entries wrap the out pointers returned by the pick calls. The colour and
            // bool entries wrap the ids returned by AddColor and AddBool.
            templatePointerCollector.Add(definition.frameColorableTextureEditDef.mainImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType,
                    frameColorableMainImageIdPointer));
            templatePointerCollector.Add(definition.frameColorableTextureEditDef.overlayColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType,
                    frameColorableOverlayColorId));
            templatePointerCollector.Add(definition.frameColorableTextureEditDef.disableFlagEditKey,
                new TransferableTypeBoolPointer(transferableContext.transferableType,
                    frameColorableOverlayColorDisableFlagId));

            // The lens uses its own colourable edit def, so its keys must not clash with the frame
            // keys already in the collector.
            templatePointerCollector.Add(definition.lensColorableTextureEditDef.mainImageEditKey,
                new TransferableTypeImagePointer(transferableContext.transferableType,
                    lensColorableMainImageIdPointer));
            templatePointerCollector.Add(definition.lensColorableTextureEditDef.overlayColorEditKey,
                new TransferableTypeColorPointer(transferableContext.transferableType,
                    lensColorableOverlayColorId));
            templatePointerCollector.Add(definition.lensColorableTextureEditDef.disableFlagEditKey,
                new TransferableTypeBoolPointer(transferableContext.transferableType,
                    lensColorableOverlayColorDisableFlagId));

            // Registering the part group ties it to the collection's base data.
            specificCollection.Base.PartGroups.Add(partGroup.Id, partGroup);

            // Takes the origin from the first user-status part that has one; First throws if none
            // does.
            specificCollection.Addition.Skeleton.PartOrigin = partGroup.PartOverrides.Values
                .Where(partOverride => partOverride.Status == PartOverrideStatus.Override)
                .Select(partOverride => partOverride.OverridePart.Asset.OriginalPartOrigin)
                .First(originalPartOrigin => originalPartOrigin != null);

            // The template key uses a fresh generated id so it stays unique within the group's
            // pointer collector.
            transferableContext.transferableGroupContext.pointerCollector.Add(
                $"Template_{reproductiveRandomIdGenerator.GetNext()}",
                new TransferableTypeTemplatePointer(transferableContext.transferableType,
                    TransferableGroupEditableTemplateType.Glasses, templatePointerCollector));
            // Besides returning the collection, the call has already added a template entry to the
            // group's pointer collector. Running Generate twice adds two templates.
            return specificCollection;
        }

        // ブレンドシェイプの初期値の上書きを追加する
        private static void SetBlendShapeOverrides(
            ReproductiveRandomIdGenerator reproductiveRandomIdGenerator,
            SpecificCollection collection,
            string partGroupPresetId)
        {
            // With an empty list the loop body never runs, so no id is drawn from the generator
            // and the collection is left unchanged.
            var blendShapeOverrides = GetBlendShapeOverrides(partGroupPresetId);
            foreach (var blendShapeOverride in blendShapeOverrides)
            {
                // Each override gets its own generated id and a deep copy, so entries in the
                // collection never share state.
                var blendShapeOverrideId = reproductiveRandomIdGenerator.GetNext();
                // An indexer assignment is used, so an id that is already present has its entry
                // replaced instead of throwing.
                collection.Base.BlendShapeOverrides[blendShapeOverrideId] = blendShapeOverride.CloneSpecificDeep();
            }
        }

        // パーツグループ毎のブレンドシェイプ上書きを返す
        private static List<BlendShapeOverride> GetBlendShapeOverrides(string partGroupPresetId)
        {
            // Always returns an empty list, so SetBlendShapeOverrides currently adds nothing.
            return new List<BlendShapeOverride>();
        }
    }
}
