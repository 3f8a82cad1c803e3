/*
 * Removes one hair bone group by id from a transferable's hair data, runs garbage collection on
 * that transferable and always reports a change to the base class.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class DeleteHairBoneGroupCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly HairBoneGroupPath hairBoneGroupPath;

        public DeleteHairBoneGroupCommand(HairBoneGroupPath hairBoneGroupPath)
            : base(hairBoneGroupPath.TransferableId, true)
        {
            this.hairBoneGroupPath = hairBoneGroupPath;
        }

        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            Transferable transferable)
        {
            // Reaches the hair data through model.Transferables using the path's TransferableId,
            // which is the same id given to the base constructor, rather than through the
            // transferable parameter.
            model.Transferables[hairBoneGroupPath.TransferableId].Collection.Addition.Hair.HairBoneGroups.Remove(hairBoneGroupPath.BoneGroupId);
            transferable.CollectGarbage();
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} (hairStrandPaths: {hairBoneGroupPath})";
        }
    }
}
