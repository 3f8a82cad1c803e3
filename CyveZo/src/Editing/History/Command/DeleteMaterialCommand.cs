/*
 * Removes a shared hair material from the base collection's global table and its body material
 * from the common part, then collects garbage. It refuses when any transferable in the model
 * refers to the material. Before and after snapshots and undo are handled by the base collection
 * command base.
 */
using System;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class DeleteMaterialCommand : EasyBaseCollectionModificationSyncCommandBase
    {
        private readonly SharedHairMaterialPath materialPath;

        public DeleteMaterialCommand(
            SharedHairMaterialPath materialPath)
        {
            this.materialPath = materialPath;
        }

        protected override bool ModifyBaseCollection(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            SpecificCollection baseCollection)
        {
            // All transferable keys in the model are checked. The throw happens before any
            // removal, so a refused delete leaves the collection unchanged.
            if (model.HairMaterialReferredByTransferables(materialPath.SharedHairMaterialId, model.Transferables.Keys))
            {
                throw new InvalidOperationException("The material is referenced by some transferables");
            }

            // The material is read before it is removed because its BodyMaterialId is needed for
            // the second removal. model.BaseCollection is the same object the base passes in as
            // baseCollection.
            var material = model.BaseCollection.Global.HairMaterials[materialPath.SharedHairMaterialId];
            model.BaseCollection.Global.HairMaterials.Remove(materialPath.SharedHairMaterialId);
            model.BaseCollection.Common.RemoveMaterial(material.BodyMaterialId);
            model.CollectGarbage();
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ()";
        }
    }
}
