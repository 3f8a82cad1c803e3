/*
 * Deletes a brush hair group and then cleans up the bone groups that referenced its strands. The
 * deleted strand ids are removed from each bone group's HairIds. A bone group left with no ids is
 * removed, followed by CollectGarbage on the transferable.
 */
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class DeleteBrushHairGroupCommand
         : EasyTransferableModificationSyncCommandBase
    {
        private readonly BrushHairGroupPath brushHairGroupPath;

        public DeleteBrushHairGroupCommand(BrushHairGroupPath brushHairGroupPath)
            : base(brushHairGroupPath.TransferableId, true)
        {
            this.brushHairGroupPath = brushHairGroupPath;
        }


        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            var collection = transferable.Collection;
            var hair = collection.Addition.Hair;
            // The strand ids are read before the Remove below, while the group is still in
            // HairGroups.
            var removedHairIds = model.GetHairGroup(brushHairGroupPath).HairStrands.Select(x => x.Id).ToList();
            hair.HairGroups.Remove(brushHairGroupPath.HairGroupId);

            //HairGroup.Part の削除によって対応する HairBoneGroup が存在しなくなった場合は削除される
            foreach (var boneGroup in hair.HairBoneGroups.Select(x => x.Value).Where(x => x.HairIds.Any(y => removedHairIds.Contains(y))).ToArray())
            {
                //消去された HairStrand.Id を HairIds から取り除く
                boneGroup.HairIds.RemoveAll(hairId => removedHairIds.Contains(hairId));
                // The loop runs over a ToArray snapshot, so removing bone groups inside it does
                // not change the sequence being enumerated. For example, HairIds [s1, s3] with s1
                // deleted keeps the group with [s3], while [s1] alone removes the group.
                if (boneGroup.HairIds.Count == 0)
                {
                    transferable.Collection.Addition.Hair.HairBoneGroups.Remove(boneGroup.Id);
                    // CollectGarbage runs once for each bone group that is removed.
                    transferable.CollectGarbage();
                }
            }

            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({brushHairGroupPath})";
        }
    }
}
