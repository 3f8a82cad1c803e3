/*
 * Assigns a hair material built from one template, with a given overlay and emission color, to a
 * set of transferables. It can optionally write the same overlay color into the base-hair group's
 * color parameter. UpdateModel reuses an existing template material when it can and creates one
 * only when none fits. Undo restores deep copies of the base collection and every targeted
 * transferable saved on the first roll-forward, plus the saved base-hair color. A merge with a
 * later command for the same template, targets and base-hair flag replaces only the two colors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.Types;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.TransferableTypes.Path;
using CyveZo.Protobuf;
using CyveZo.Restorable;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetTemplateMaterialForHairCategoryCommand : LegacySyncCommandBase
    {
        /// <summary>
        /// Deduplicated and sorted so IsMergableWith can compare targets with SequenceEqual
        /// regardless of input order. For example, {b, a, b} becomes {a, b}.
        /// </summary>
        private readonly string[] _transferableIds;
        private HairMaterialTemplateBody _hairMaterialTemplateBody;
        private Color _color;
        private Color _emissionColor;
        private string _materialName;
        private readonly bool _includeBaseHair;
        /// <summary>
        /// Color path of the base-hair overlay parameter. It is read when the memento is saved and
        /// written only when the base-hair flag is set.
        /// </summary>
        private static readonly ColorPath s_baseHairColorPath = new ColorPath("Level1BaseHair_OverlayColor");
        private Memento _memento;

        public SetTemplateMaterialForHairCategoryCommand(IEnumerable<string> transferableIds,
            HairMaterialTemplateBody hairMaterialTemplateBody,
            Color color, Color emissionColor, 
            string materialName, bool includeBaseHair = false)
        {
            _transferableIds = transferableIds.Distinct().OrderBy((x) => x).ToArray();
            _hairMaterialTemplateBody = hairMaterialTemplateBody;
            _color = color;
            _emissionColor = emissionColor;
            _materialName = materialName;
            _includeBaseHair = includeBaseHair;
        }

        protected override void RollBackSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            var memento = _memento;
            if (memento == null)
            {
                throw new InvalidOperationException();
            }
            // The snapshot is cloned again and its assets restored, so the memento stays untouched
            // and can serve another undo after a redo.
            SpecificCollection baseCollection = memento.baseCollection.CloneSpecificDeep();
            baseCollection.RestoreAssets(restorationInfo);
            model.BaseCollection = baseCollection;
            foreach (Transferable transferable in memento.transferables)
            {
                Transferable newTransferable = transferable.CloneSpecificDeep();
                newTransferable.RestoreAssets(restorationInfo);
                // Each saved transferable is assigned back into the model one at a time.
                model.UnsafeManuallyAssignTransferables(new Transferable[] { newTransferable });
            }
            // The transferables are marked only if some run of this command created a new
            // material.
            if (memento.materialChanged)
            {
                foreach (var transferableId in _transferableIds)
                {
                    model.MarkTransferableUpdatedSinceLastRevision(transferableId);
                }
            }
            if (_includeBaseHair)
            {
                string baseHairTransferableGroupId =
                    model.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.BaseHair");
                if (_includeBaseHair && memento.baseHairColor != null
                                     && baseHairTransferableGroupId != null)
                {
                    // The saved color is written back only if the group still has the parameter. A
                    // null saved color means no such parameter existed when the memento was taken,
                    // so nothing is written.
                    if (model.TryGetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, out _))
                    {
                        model.SetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, memento.baseHairColor.Value);
                    }
                }
            }
            NotifyEvents(model, eventNotifier);
        }

        protected override bool RollForwardSync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // On the first run only, the command saves full copies of the base collection and each
            // target transferable, plus the base-hair color if the group and parameter exist. The
            // color is read whether or not the flag is set.
            if (_memento == null)
            {
                Color? baseHairColor = null;
                var baseHairTransferableGroupId =
                    model.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.BaseHair");
                if (baseHairTransferableGroupId != null 
                    && model.TryGetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, out var value))
                {
                    baseHairColor = value;
                }
                _memento = new Memento(
                    model.BaseCollection.CloneSpecificDeep(),
                    _transferableIds.Select((transferableId) =>
                        model.Transferables[transferableId].CloneSpecificDeep()),
                    baseHairColor);
            }
            bool materialChanged = UpdateModel(restorationInfo, model);
            // OR-accumulates, so once any run has created a material the flag stays true through
            // later redos and merges.
            _memento.materialChanged |= materialChanged;
            if (_includeBaseHair)
            {
                var baseHairTransferableGroupId =
                    model.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.BaseHair");
                if (baseHairTransferableGroupId != null
                    && model.TryGetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, out _))
                {
                    // The base-hair parameter receives the overlay color; the emission color is
                    // not used here.
                    model.SetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, _color);
                }
            }
            if (materialChanged)
            {
                foreach (var transferableId in _transferableIds)
                {
                    model.MarkTransferableUpdatedSinceLastRevision(transferableId);
                }
            }
            NotifyEvents(model, eventNotifier);
            return true;
        }

        private void NotifyEvents(Model model, Context.IEventNotifier eventNotifier)
        {
            // Sends base content, each target, and the base-hair group and transferable whenever
            // they exist. This happens regardless of the base-hair flag.
            eventNotifier.NotifyNeedsUpdate(false, true);
            eventNotifier.NotifyBaseContentUpdated();
            foreach (var transferableId in _transferableIds)
            {
                eventNotifier.NotifyTransferableContentUpdated(transferableId, TransferableContentType.Anything, null);
            }
            string baseHairTransferableGroupId =
                model.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.BaseHair");
            if (baseHairTransferableGroupId != null)
            {
                eventNotifier.NotifyTransferableGroupParameterUpdated(baseHairTransferableGroupId);
            }
            string baseHairTransferableId = model.GetTransferableIdOfType("TransferableType.N00.BaseHair");
            if (baseHairTransferableId != null)
            {
                eventNotifier.NotifyTransferableContentUpdated(baseHairTransferableId, TransferableContentType.Anything,
                    null);
            }
        }

        protected override bool IsMergableWith(LegacySyncCommandBase command)
        {
            // Merging requires the same template id, the same sorted target list and the same
            // base-hair flag. The material name is not compared, and the merged command keeps its
            // own name.
            return command is SetTemplateMaterialForHairCategoryCommand other
                   && other._hairMaterialTemplateBody.templateId == _hairMaterialTemplateBody.templateId
                   && other._transferableIds.SequenceEqual(_transferableIds)
                   && other._includeBaseHair == _includeBaseHair;
        }

        protected override bool MergeAndRollForwardSync(
            RestorationInfo restorationInfo, LegacySyncCommandBase command, Model model,
            Context.IEventNotifier eventNotifier)
        {
            // Direct cast, relying on IsMergableWith having accepted the command. Only the colors
            // are adopted, and the first run's memento is kept.
            var other = (SetTemplateMaterialForHairCategoryCommand)command;
            _color = other._color;
            _emissionColor = other._emissionColor;
            bool materialChanged = UpdateModel(restorationInfo, model);
            if(_memento != null)
            {
                _memento.materialChanged |= materialChanged;
            }
            if (_includeBaseHair)
            {
                string baseHairTransferableGroupId =
                    model.GetTransferableGroupIdOfType("TransferableGroupType.N00.Level1.BaseHair");
                if (baseHairTransferableGroupId != null 
                    && model.TryGetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, out _))
                {
                    model.SetColorParameter(baseHairTransferableGroupId, s_baseHairColorPath, _color);
                }
            }
            if (materialChanged)
            {
                foreach (var transferableId in _transferableIds)
                {
                    model.MarkTransferableUpdatedSinceLastRevision(transferableId);
                }
            }
            NotifyEvents(model, eventNotifier);
            return true;
        }

        /// <summary>
        /// Returns true only when a new material had to be created. The first pass looks for a
        /// material of the same template whose stored overlay and emission colors already match the
        /// request.
        /// </summary>
        private bool UpdateModel(RestorationInfo restorationInfo, Model model)
        {
            string materialId = null;
            foreach (var hairMaterial in model.BaseCollection.Global.HairMaterials.Values)
            {
                // 同じtemplateId、色パラメータのマテリアルが再利用可能か調べる
                if (hairMaterial.Template != null
                    && hairMaterial.Template.TemplateId == _hairMaterialTemplateBody.templateId
                    && ColorUtil.ColorEquals(
                        model.BaseCollection.Common.Colors[hairMaterial.OverlayColorId].Value, 
                        _color)
                    && ColorUtil.ColorEquals(
                        model.BaseCollection.Common.Colors[hairMaterial.EmissionColorId].Value, 
                        _emissionColor))
                {
                    materialId = hairMaterial.SharedHairMaterialId;
                    break;
                }
            }
            if (materialId == null)
            {
                // The second pass accepts a material of the same template that no transferable
                // outside this command's targets refers to. Its colors are then overwritten below.
                foreach (var hairMaterial in model.BaseCollection.Global.HairMaterials.Values)
                {
                    // 同じtemplateIdのマテリアルで参照されていないものならば再利用可能
                    if (hairMaterial.Template != null
                        && hairMaterial.Template.TemplateId == _hairMaterialTemplateBody.templateId
                        && !model.HairMaterialReferredByTransferables(hairMaterial.SharedHairMaterialId, 
                            model.Transferables.Keys.Except(_transferableIds)))
                    {
                        materialId = hairMaterial.SharedHairMaterialId;
                        break;
                    }
                }
            }

            bool materialChanged = false;
            if (materialId == null)
            {
                // When neither pass finds a material, a new one is created from the template in
                // the base collection. This is the only case reported as a material change.
                materialId = _hairMaterialTemplateBody.CreateHairMaterial(
                    restorationInfo, model.BaseCollection, _color, _emissionColor, _materialName);
                materialChanged = true;
            }
            // Colors are written even for a reused material, so a second-pass match that held
            // other colors ends up with the requested ones.
            model.BaseCollection.Common.Colors[model.BaseCollection.Global.HairMaterials[materialId].OverlayColorId].Value = _color;
            model.BaseCollection.Common.Colors[model.BaseCollection.Global.HairMaterials[materialId].EmissionColorId].Value = _emissionColor;
            model.SetHairMaterialInTransferables(_transferableIds, materialId);
            // After reassignment, template-based materials left without users are removed.
            // Materials with no template fail the predicate and are kept.
            model.CleanupUnusedHairMaterials((hairMaterial) => hairMaterial.Template != null);
            return materialChanged;
        }

        private sealed class Memento
        {
            public readonly SpecificCollection baseCollection;
            public readonly Transferable[] transferables;
            public readonly Color? baseHairColor;
            /// <summary>
            /// Not readonly, unlike the snapshot fields, because roll-forward and merge update it
            /// after the memento exists.
            /// </summary>
            public bool materialChanged;

            public Memento(SpecificCollection baseCollection, IEnumerable<Transferable> transferables, 
                Color? baseHairColor)
            {
                this.baseCollection = baseCollection;
                this.transferables = transferables.ToArray();
                this.baseHairColor = baseHairColor;
            }
        }
    }
}
