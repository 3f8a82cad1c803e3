/*
 * Removes from one hair bone group every hair id that matches the strand id of any given strand
 * path, working on the transferable that the base class receives by id.
 */
using System.Linq;
using System.Collections.Generic;
using CyveZo.Common.Algorithm;
using CyveZo.Editing.History.Command;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class RemoveHairStrandsFromBoneGroupCommand : EasyTransferableModificationSyncCommandBase
    {
        readonly HairBoneGroupPath hairBoneGroupPath;
        readonly IHairStrandPath[] hairStrandPaths;

        public RemoveHairStrandsFromBoneGroupCommand(HairBoneGroupPath hairBoneGroupPath, IEnumerable<IHairStrandPath> hairStrandPaths) : base(hairBoneGroupPath.TransferableId, true)
        {
            this.hairBoneGroupPath = hairBoneGroupPath;
            // The paths are copied into an array so that the enumerable is read once and later
            // changes to the caller's source do not alter the command.
            this.hairStrandPaths = hairStrandPaths.ToArray();
        }

        protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            var bone = model.GetHairBoneGroup(hairBoneGroupPath);

            // Every occurrence of a matching id is removed, so with HairIds a, b, c and paths for
            // b and d, the list becomes a, c; ids that are not present are ignored.
            bone.HairIds.RemoveAll(hairId => hairStrandPaths.Any(hairStrandPath => hairStrandPath.HairStrandId == hairId));

            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({hairBoneGroupPath}, {hairStrandPaths})";
        }
    }
}
