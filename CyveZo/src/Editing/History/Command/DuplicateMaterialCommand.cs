/*
 * Duplicates a shared hair material inside the base collection. Before and after snapshots and
 * undo are handled by the base collection command base.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.SpecificTypes.SharedMaterial;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class DuplicateMaterialCommand : EasyBaseCollectionModificationSyncCommandBase
    {
        private readonly SharedHairMaterialPath materialPath;

        public DuplicateMaterialCommand(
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
            // The same collection is passed as both collection arguments. It is
            // model.BaseCollection itself, so the change is made in place and captured by the
            // base's after-snapshot.
            SharedMaterialDuplicateUtil.DuplicateSharedHairMaterial(baseCollection, baseCollection, materialPath.SharedHairMaterialId);
            // Reported as a change and returned by the base only on first roll-forward.
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ()";
        }
    }
}
