/*
 * Builds the hair collection for a transferable. The base Identity step makes a deep copy of the
 * source collection. If a Definition was supplied, the method also registers pointers for the base
 * hair overlay image, overlay colour, disable flag and material edit elements in the group
 * context's pointer collector, each keyed by an edit key from the Definition. The returned
 * collection is the same copy either way, so the pointers are only a side effect on the shared
 * collector. Without a Definition, Hair behaves exactly like Identity.
 */
using System;
using UnityEngine;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Material;
using CyveZo.DataGenerator.AssetStorage;
using CyveZo.TransferableGenerator.Definition;
using CyveZo.TransferableGenerator.EditableElement;

namespace CyveZo.TransferableGenerator.SpecificCollectionGenerators
{
    public sealed class Hair : Identity<Hair.SourceData>
    {
        /// <summary>
        /// Holds the ids that Generate wraps, together with the context's transferable type, into
        /// image, colour, bool and material pointers.
        /// </summary>
        public sealed class BaseHairEditInfo
        {
            public readonly MaterialOverrideIdInfo materialOverrideIdInfo;

            public readonly string overlayColorId;

            public readonly string overlayColorDisableFlagId;

            public readonly string overlayImageId;

            public BaseHairEditInfo(
                MaterialOverrideIdInfo materialOverrideIdInfo,
                string overlayColorId,
                string overlayColorDisableFlagId,
                string overlayImageId)
            {
                this.materialOverrideIdInfo = materialOverrideIdInfo;
                this.overlayColorId = overlayColorId;
                this.overlayColorDisableFlagId = overlayColorDisableFlagId;
                this.overlayImageId = overlayImageId;
            }
        }

        /// <summary>
        /// baseHairEditInfo may be null only when the generator has no Definition; otherwise
        /// Generate throws.
        /// </summary>
        public sealed class SourceData : SourceDataBase
        {
            public readonly BaseHairEditInfo baseHairEditInfo;

            public SourceData(
                SpecificCollection collection,
                BaseHairEditInfo baseHairEditInfo)
                : base(collection)
            {
                this.baseHairEditInfo = baseHairEditInfo;
            }
        }

        /// <summary>
        /// Built only through Create. Its edit keys name the slots that Generate fills in the
        /// pointer collector.
        /// </summary>
        public sealed class Definition
        {
            public readonly ColorableTextureEditDef baseHairColorableTextureEditDef;
            public readonly MaterialEditDef baseHairMaterialEditDef;

            private Definition(
                ColorableTextureEditDef baseHairColorableTextureEditDef,
                MaterialEditDef baseHairMaterialEditDef)
            {
                this.baseHairColorableTextureEditDef = baseHairColorableTextureEditDef;
                this.baseHairMaterialEditDef = baseHairMaterialEditDef;
            }

            public static Definition Create(
                ColorableTextureEditDef baseHairColorableTextureEditDef,
                MaterialEditDef baseHairMaterialEditDef)
            {
                return new Definition(baseHairColorableTextureEditDef, baseHairMaterialEditDef);
            }
        }

        public readonly Definition definition;

        private Hair(
            Definition definition)
        {
            this.definition = definition;
        }

        /// <summary>
        /// With the default null Definition, Generate returns the plain copy and registers no
        /// pointers.
        /// </summary>
        public static Hair Create(
            Definition definition = null)
        {
            return new Hair(definition);
        }

        public override SpecificCollection Generate(TransferableContext transferableContext, SourceData sourceData)
        {
            var identitySpecificCollection = base.Generate(transferableContext, sourceData);
            // With no Definition there are no edit keys, so nothing is registered.
            if (definition == null)
            {
                return identitySpecificCollection;
            }

            // 元データがカテゴリBaseHairの場合
            {
                // This check runs before any Add call, so a missing edit info leaves the collector
                // untouched. The copy already made is dropped with the exception.
                if (sourceData.baseHairEditInfo == null)
                {
                    throw new ArgumentException(
                        "sourceData.baseHairEditInfo is required for BaseHair category but null");
                }

                // The collector belongs to the group context, not to this call, so everything
                // added here outlives Generate.
                var pointerCollector = transferableContext.transferableGroupContext.pointerCollector;

                // 下地のオーバーレイ情報
                pointerCollector.Add(definition.baseHairColorableTextureEditDef.mainImageEditKey,
                    new TransferableTypeImagePointer(transferableContext.transferableType,
                        sourceData.baseHairEditInfo.overlayImageId));
                pointerCollector.Add(definition.baseHairColorableTextureEditDef.overlayColorEditKey,
                    new TransferableTypeColorPointer(transferableContext.transferableType,
                        sourceData.baseHairEditInfo.overlayColorId));
                pointerCollector.Add(definition.baseHairColorableTextureEditDef.disableFlagEditKey,
                    new TransferableTypeBoolPointer(transferableContext.transferableType,
                        sourceData.baseHairEditInfo.overlayColorDisableFlagId));

                // 下地部分の編集要素
                definition.baseHairMaterialEditDef.AddToPointerCollector(pointerCollector,
                    transferableContext.transferableType,
                    sourceData.baseHairEditInfo.materialOverrideIdInfo);
            }

            // Registering pointers does not change the copy made by the base step.
            return identitySpecificCollection;
        }
    }
}
