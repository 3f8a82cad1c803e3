/*
 * History command that duplicates one brush hair strand inside the transferable named by the
 * path's TransferableId, by calling the collection's DuplicateBrushHairStrand. ToString includes
 * the path.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class CloneBrushHairStrandCommand
         : EasyTransferableModificationSyncCommandBase
    {
        private readonly BrushHairStrandPath brushHairStrandPath;
        

        public CloneBrushHairStrandCommand(BrushHairStrandPath brushHairStrandPath)
            : base(brushHairStrandPath.TransferableId, true)
        {
            this.brushHairStrandPath = brushHairStrandPath;
        }


        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            // base は変更しない
            transferable.Collection.DuplicateBrushHairStrand(brushHairStrandPath);

            // Returns true unconditionally. There is no case in which this command reports that
            // nothing changed.
            return true;
        }

        public override string ToString()
        {
            return $"{GetType()} ({brushHairStrandPath})";
        }
    }
}
