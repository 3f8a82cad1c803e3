/*
 * History command that duplicates one brush hair group inside the transferable named by the path's
 * TransferableId, by calling the collection's DuplicateBrushHairGroup. ToString includes the path.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class CloneBrushHairGroupCommand
         : EasyTransferableModificationSyncCommandBase
    {
        private readonly BrushHairGroupPath brushHairGroupPath;
        

        public CloneBrushHairGroupCommand(BrushHairGroupPath brushHairGroupPath)
            : base(brushHairGroupPath.TransferableId, true)
        {
            this.brushHairGroupPath = brushHairGroupPath;
        }


        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            // base は変更しない
            transferable.Collection.DuplicateBrushHairGroup(brushHairGroupPath);

            // Returns true unconditionally. There is no case in which this command reports that
            // nothing changed.
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({brushHairGroupPath})";
        }
    }
}
