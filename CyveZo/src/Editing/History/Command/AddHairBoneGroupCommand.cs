/*
 * Appends hair strands to a hair bone group that already exists. The constructor takes the
 * transferable id from the strand paths themselves, and all of them must belong to a single
 * transferable. When the command runs, it finds the selected group by id in the model and adds
 * every strand id to the end of that group's HairIds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class AddHairBoneGroupCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairStrandPath[] _hairStrandPaths;
        private readonly HairBoneGroupPath _selectedBoneGroupPath;

        public AddHairBoneGroupCommand(IEnumerable<IHairStrandPath> hairStrandPaths,
            HairBoneGroupPath selectedBoneGroupPath) :
            base(GetTransferableId(hairStrandPaths), true)
        {
            _hairStrandPaths = hairStrandPaths.ToArray();
            _selectedBoneGroupPath = selectedBoneGroupPath;
        }

        /// <summary>
        /// Returns the one transferable id shared by all paths. It throws ArgumentException when
        /// the sequence is empty (zero distinct ids) or when the paths span two or more
        /// transferables, so the base constructor never runs for a mixed or empty selection.
        /// </summary>
        private static string GetTransferableId(IEnumerable<IHairStrandPath> hairStrandPaths)
        {
            var transferableIds = hairStrandPaths.Select(h => h.TransferableId).Distinct().ToArray();
            if (transferableIds.Length != 1)
            {
                throw new ArgumentException(nameof(hairStrandPaths));
            }

            return transferableIds[0];
        }

        protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo,
            Model model, Common.TransferableTypes.Transferable transferable)
        {
            var hairBoneGroupId = _selectedBoneGroupPath.BoneGroupId;
            // The group is looked up in the model's own transferable for this id. First throws
            // InvalidOperationException if no group has the selected id.
            var hairBoneGroup = model.Transferables[transferableId].Collection.Addition.Hair.HairBoneGroups.Values
                .First(x => x.Id == hairBoneGroupId);
            // AddRange appends in path order and does not check for ids the group already
            // contains.
            hairBoneGroup.HairIds.AddRange(_hairStrandPaths.Select(p => p.HairStrandId).ToList());
            return true;
        }

        public override string ToString() => $"{GetType()} (hairStrandPaths: {_hairStrandPaths})";
    }
}
