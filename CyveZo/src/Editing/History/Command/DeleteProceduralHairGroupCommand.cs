/*
 * Deletes a procedural hair group from a transferable and strips its strand ids from every hair
 * bone group that lists any of them. Bone groups left with no ids are removed, and garbage is
 * collected after each such removal.
 */
using System;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class DeleteProceduralHairGroupCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly ProceduralHairGroupPath proceduralHairGroupPath;

        public DeleteProceduralHairGroupCommand(ProceduralHairGroupPath proceduralHairGroupPath)
            : base(proceduralHairGroupPath.TransferableId, true)
        {
            this.proceduralHairGroupPath = proceduralHairGroupPath;
        }

        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo,
            AssetUpdateInfo updateInfo,
            Model model,
            Transferable transferable)
        {
            var hair = transferable.Collection.Addition.Hair;
            // Strand ids are gathered before the group is removed, while the group is still
            // reachable through the model.
            var removedHairIds = model.GetHairGroup(proceduralHairGroupPath).HairStrands.Select(x => x.Id).ToList();
            hair.HairGroups.Remove(proceduralHairGroupPath.HairGroupId);

            // ToArray materialises the matching groups, so removing entries from HairBoneGroups
            // inside the loop does not alter the sequence being iterated.
            var hairBoneGroups = hair.HairBoneGroups.Select(x => x.Value).Where(x => x.HairIds.Any(y => removedHairIds.Contains(y))).ToArray();
            foreach (var hairBoneGroup in hairBoneGroups)
            {
                // Example: removed ids {a, b}. Bone group X holding {a, c} becomes {c} and is
                // kept. Bone group Y holding {b} becomes empty and is removed.
                hairBoneGroup.HairIds.RemoveAll(haiId => removedHairIds.Contains(haiId));
                if (hairBoneGroup.HairIds.Count == 0)
                {
                    transferable.Collection.Addition.Hair.HairBoneGroups.Remove(hairBoneGroup.Id);
                    // Runs once for each emptied bone group, not once per command.
                    transferable.CollectGarbage();
                }
            }

            // Returns true even when no bone group referred to the removed strands.
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({proceduralHairGroupPath})";
        }
    }
}
