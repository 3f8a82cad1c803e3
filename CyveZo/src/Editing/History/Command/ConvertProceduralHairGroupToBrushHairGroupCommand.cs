/*
 * History command that converts one procedural hair group into a brush hair group inside the
 * transferable named by the path's TransferableId. The collection's
 * ConversionProceduralHairGroupToBrushHairGroup call does the work, and ToString includes the
 * path.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.AssetTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class ConvertProceduralHairGroupToBrushHairGroupCommand
         : EasyTransferableModificationSyncCommandBase
    {
        private readonly ProceduralHairGroupPath proceduralHairGroupPath;
        

        public ConvertProceduralHairGroupToBrushHairGroupCommand(
            ProceduralHairGroupPath proceduralHairGroupPath)
            : base(proceduralHairGroupPath.TransferableId, true)
        {
            this.proceduralHairGroupPath = proceduralHairGroupPath;
        }


        protected override bool ModifyTransferable(
            RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            // base は変更しない
            transferable.Collection.ConvertProceduralHairGroupToBrushHairGroup(proceduralHairGroupPath);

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
