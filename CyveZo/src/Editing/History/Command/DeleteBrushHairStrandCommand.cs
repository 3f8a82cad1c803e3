/*
 * Deletes one brush hair strand from its hair group in a transferable, then detaches that strand's
 * id from the first hair bone group that lists it. If that bone group ends up with no hair ids, it
 * is removed and the transferable's garbage is collected. The base class gets the transferable id
 * through the constructor and calls ModifyTransferable with the model and the transferable.
 */
using System;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;
using Hair = CyveZo.Common.SpecificTypes.Hair;

namespace CyveZo.Editing.History.Command
{
    public sealed class DeleteBrushHairStrandCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly BrushHairStrandPath brushHairStrandPath;

        public DeleteBrushHairStrandCommand(BrushHairStrandPath brushHairStrandPath)
            : base(brushHairStrandPath.TransferableId, true)
        {
            this.brushHairStrandPath = brushHairStrandPath;
        }

        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            Transferable transferable)
        {
            var hairGroup = model.GetBrushHairGroup(brushHairStrandPath.HairGroupPath);

            var hair = transferable.Collection.Addition.Hair;

            hairGroup.DeleteStrand(brushHairStrandPath.HairGroupletId, brushHairStrandPath.HairStrandId);

            // Only the first bone group containing the strand id is touched. FirstOrDefault yields
            // null when no group lists it, and in that case no bone group is changed.
            var hairBoneGroup = hair.HairBoneGroups.Select(pair => pair.Value).FirstOrDefault(x => x.HairIds.Contains(brushHairStrandPath.HairStrandId));

            if (hairBoneGroup != null)
            {
                // RemoveAll drops every occurrence of the id in this group, so repeated entries of
                // the same strand go together.
                hairBoneGroup.HairIds.RemoveAll(hairId => hairId == brushHairStrandPath.HairStrandId);
                // Example: the group holds only this strand, so after removal its count is 0, the
                // group is removed by its Id and garbage collection runs. A group still holding
                // other strands is kept.
                if (hairBoneGroup.HairIds.Count == 0)
                {
                    transferable.Collection.Addition.Hair.HairBoneGroups.Remove(hairBoneGroup.Id);
                    transferable.CollectGarbage();
                }
            }

            // Returns true on every path, including when no bone group referred to the strand.
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({brushHairStrandPath})";
        }
    }
}
