/*
 * Applies a transferable group load with a template-based hair material, recording full model
 * snapshots for undo and redo. On the first roll forward it deep-clones the model, then picks a
 * hair material: an existing one whose template id, overlay color and emission color all match is
 * reused, otherwise one is created from the template. It writes both colors into that material,
 * then loads the group with the material's path. When the load finishes it clones the model again
 * and removes unused template materials. Undo and redo then restore one of the two clones instead
 * of replaying these steps, and the command never merges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static CyveZo.Editing.Context;
using UnityEngine;
using CyveZo.Common.Algorithm;
using CyveZo.Common.SpecificTypes;
using static CyveZo.Common.SpecificTypes.Model;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Common.TransferableTypes;
using CyveZo.Common.AssetTypes;
using CyveZo.Restorable;
using Color = UnityEngine.Color;

namespace CyveZo.Editing.History.Command
{
    /// <summary>
    /// Like the plain load-and-replace command, but the loaded group gets a hair material built
    /// from a template, or an existing one with the same template and colors is reused.
    /// </summary>
    public sealed class LoadAndReplaceTransferableGroupWithTemplateMaterialCommand : LegacyAsyncCommandBase
    {
        private string transferableGroupId;
        private List<string> removingTransferableTypes;
        private List<KeyValuePair<string, string>> fallbackTransferableGroupIds;
        private bool preserveBoneTransformParameter;
        private bool preserveColor;
        /// <summary>
        /// Its templateId is the key for matching existing materials, and it builds a new material
        /// when no match is found.
        /// </summary>
        private HairMaterialTemplateBody _hairMaterialTemplateBody;
        /// <summary>
        /// The color and emission color serve both as match keys and as the values written into the
        /// chosen material.
        /// </summary>
        private Color _color;
        private Color _emissionColor;
        /// <summary>
        /// Used only when a new material has to be created.
        /// </summary>
        private string _materialName;
        private IStorageMigrator storageMigrator;

        /// <summary>
        /// Stays null until the first load callback runs; after that it holds the before and after
        /// clones that both undo and redo restore.
        /// </summary>
        private Memento memento;

        public LoadAndReplaceTransferableGroupWithTemplateMaterialCommand(string transferableGroupId, IEnumerable<string> removingTransferableTypes,
            IEnumerable<KeyValuePair<string, string>> fallbackTransferableGroupIds,
            bool preserveBoneTransformParameter, bool preserveColor,
            HairMaterialTemplateBody hairMaterialTemplateBody, Color color, Color emissionColor, string materialName,
            IStorageMigrator storageMigrator)
        {
            this.transferableGroupId = transferableGroupId;
            this.removingTransferableTypes = removingTransferableTypes.ToList();
            this.fallbackTransferableGroupIds = fallbackTransferableGroupIds.ToList();
            this.preserveBoneTransformParameter = preserveBoneTransformParameter;
            this.preserveColor = preserveColor;
            _hairMaterialTemplateBody = hairMaterialTemplateBody;
            _color = color;
            _emissionColor = emissionColor;
            _materialName = materialName;
            this.storageMigrator = storageMigrator;

            memento = null;
        }

        protected override void RollBackAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier, Action onSuccess, Action<Exception> onError)
        {
            try
            {
                if (memento == null)
                {
                    // Caught just below and reported through onError, like any failure during the
                    // restore.
                    throw new InvalidOperationException();
                }
                
                // Undo restores the whole deep-cloned model from before the command; assets are
                // then updated and restored to match it.
                model.RestoreFromAnotherModel(memento.modelBefore);
                // Model data is restored first, so the asset update and restore that follow work
                // from the before-state.
                model.UpdateAssets(updateInfo);
                model.RestoreAssets(restorationInfo);

                eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar);
                eventNotifier.NotifyTransferableGroupListUpdated();

                onSuccess();
            }
            catch (Exception exception)
            {
                onError(exception);
            }
        }

        protected override void RollForwardAsync(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model,
            IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            // Redo after the first run restores the saved after-state instead of loading again, so
            // a reused or created material keeps the same id.
            if (memento != null)
            {
                // The redo path is synchronous: it restores, notifies and reports success without
                // calling the loader.
                model.RestoreFromAnotherModel(memento.modelAfter);
                model.UpdateAssets(updateInfo);
                model.RestoreAssets(restorationInfo);

                eventNotifier.NotifyNeedsUpdate(memento.needsUpdateAvatar);
                eventNotifier.NotifyTransferableGroupListUpdated();

                onSuccess(true);
                return;
            }

            // The before-state is cloned before any material is created or any color changed, so
            // undo also removes a newly created material.
            var mementoModel = model.CloneSpecificDeep();
            
            // 同じテンプレート、カラー、発光カラーのマテリアルがすでにあれば再利用
            string targetId = null;
            // The first match ends the search, so when several materials qualify, the first one
            // the dictionary enumerates is reused.
            foreach (var hairMaterial in model.BaseCollection.Global.HairMaterials.Values)
            {
                // Only template-based materials can match; the template id and both colors must be
                // equal for reuse.
                if (hairMaterial.Template != null &&
                    hairMaterial.Template.TemplateId == _hairMaterialTemplateBody.templateId &&
                    ColorUtil.ColorEquals(model.BaseCollection.Common.Colors[hairMaterial.OverlayColorId].Value, _color) &&
                    ColorUtil.ColorEquals(model.BaseCollection.Common.Colors[hairMaterial.EmissionColorId].Value, _emissionColor))
                {
                    targetId = hairMaterial.SharedHairMaterialId;
                    break;
                }
            }
            
            // 無ければテンプレートから CREATE
            if (targetId == null)
            {
                // The returned id takes the same path as a reused one, so the color writes and the
                // load below treat both cases alike.
                targetId = _hairMaterialTemplateBody.CreateHairMaterial(restorationInfo, model.BaseCollection, _color,
                    _emissionColor, _materialName);
            }
            
            // テンプレートカラー設定＋ロード＋ビルド
            model.BaseCollection.Common.Colors[model.BaseCollection.Global.HairMaterials[targetId].OverlayColorId]
                .Value = _color;
            // Both colors are written whichever branch chose the material, so it holds exactly
            // this command's values before the group is loaded.
            model.BaseCollection.Common.Colors[model.BaseCollection.Global.HairMaterials[targetId].EmissionColorId]
                .Value = _emissionColor;
            // The final argument is false here, while the plain command passes its
            // preserveMaterial flag in this position.
            model.LoadAndReplaceTransferableGroupAsync(restorationInfo,
                updateInfo, transferableGroupId, removingTransferableTypes, fallbackTransferableGroupIds,
                preserveBoneTransformParameter, preserveColor, new SharedHairMaterialPath(targetId),
                storageMigrator, result =>
                {

                    if (memento == null)
                    {
                        // The after-state is cloned before the cleanup below runs.
                        var modelAfterCommand = model.CloneSpecificDeep();
                        // modelBefore is the clone taken before the material search, so it
                        // predates any material this run created.
                        memento = new Memento
                        {
                            modelBefore = mementoModel,
                            modelAfter = modelAfterCommand,
                            needsUpdateAvatar = result.needsUpdateAvatar
                        };
                    }
                    
                    // Removes template materials that are no longer used, for example ones the
                    // replaced group had referenced.
                    model.CleanupUnusedHairMaterials(hairMaterial => hairMaterial.Template != null);

                    // Only this first-run path sends the base-content event; the restore paths
                    // send just the avatar and group-list events.
                    eventNotifier.NotifyNeedsUpdate(result.needsUpdateAvatar);
                    eventNotifier.NotifyBaseContentUpdated();
                    eventNotifier.NotifyTransferableGroupListUpdated();
                    // True marks the command as done, which allows a later undo to use the memento
                    // filled above.
                    onSuccess(true);
                }, onError, false);
                
        }

        protected override bool IsMergableWith(LegacyAsyncCommandBase command)
        {
            // Each template load stays its own history entry; the merge method below reports an
            // InvalidOperationException through onError.
            return false;
        }

        protected override void MergeAndRollForwardAsync(RestorationInfo restorationInfo, LegacyAsyncCommandBase command,
            Model model, IEventNotifier eventNotifier, Action<bool> onSuccess, Action<Exception> onError)
        {
            onError(new InvalidOperationException());
        }

        public override string ToString()
        {
            // Prints the command type with the loaded group id, e.g. for history logs.
            return string.Format("{0} ({1})", GetType(), transferableGroupId);
        }

        private sealed class Memento
        {
            /// <summary>
            /// Taken from the first load result and reused by every undo and redo notification.
            /// </summary>
            public bool needsUpdateAvatar;
            /// <summary>
            /// Deep clone taken before any material or color change.
            /// </summary>
            public Model modelBefore;
            /// <summary>
            /// Deep clone taken after the load but before unused materials are cleaned up.
            /// </summary>
            public Model modelAfter;
        }
    }
}
