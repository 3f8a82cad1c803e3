/*
 * History command that duplicates one procedural hair group inside the transferable named by the
 * path's TransferableId, by calling the collection's DuplicateProceduralHairGroup. ToString
 * includes the path.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class CloneProceduralHairGroupCommand
         : EasyTransferableModificationSyncCommandBase
    {
        private readonly ProceduralHairGroupPath proceduralHairGroupPath;
        

        public CloneProceduralHairGroupCommand(ProceduralHairGroupPath proceduralHairGroupPath)
            : base(proceduralHairGroupPath.TransferableId, true)
        {
            this.proceduralHairGroupPath = proceduralHairGroupPath;
        }


        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            // base は変更しない
            transferable.Collection.DuplicateProceduralHairGroup(proceduralHairGroupPath);

            // Returns true unconditionally. There is no case in which this command reports that
            // nothing changed.
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({proceduralHairGroupPath})";
        }
    }
}
