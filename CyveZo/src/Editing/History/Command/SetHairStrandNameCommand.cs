/*
 * Renames one hair strand by its path, as an undoable edit on the transferable that owns it. That
 * transferable's id goes to the base constructor along with a true flag. ModifyTransferable
 * replaces the name and returns true.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetHairStrandNameCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairStrandPath hairStrandPath;
        private readonly string value;

        public SetHairStrandNameCommand (IHairStrandPath hairStrandPath, string value)
            : base(hairStrandPath.TransferableId, true)
        {
            this.hairStrandPath = hairStrandPath;
            this.value = value;
        }

        protected override bool ModifyTransferable
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Common.TransferableTypes.Transferable transferable)
        {
            var hairStrand = model.GetHairStrand(hairStrandPath);
            // The old name is copied into a new LocalizedString and only UserDefinedString is set,
            // so anything else the copy carries over is kept.
            hairStrand.Name = new LocalizedString(hairStrand.Name) {UserDefinedString = value};

            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} (hairStrandPath: {1}, value: {2})", GetType(), hairStrandPath, value);
        }
    }
}
