/*
 * Renames one hair group by its path, as an undoable edit on the transferable that owns the group.
 * The base constructor receives that transferable's id and a true flag. ModifyTransferable makes
 * the change and reports success by returning true.
 */
using CyveZo.Common.SpecificTypes;
using CyveZo.Protobuf;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    //legacy
    public sealed class SetHairGroupNameCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairGroupPath hairGroupPath;
        private readonly string value;

        public SetHairGroupNameCommand (IHairGroupPath hairGroupPath, string value)
            : base(hairGroupPath.TransferableId, true)
        {
            this.hairGroupPath = hairGroupPath;
            this.value = value;
        }

        protected override bool ModifyTransferable
            (RestorationInfo restorationInfo, Common.AssetTypes.AssetUpdateInfo updateInfo, Model model,
            Common.TransferableTypes.Transferable transferable)
        {
            var hairGroup = model.GetHairGroup(hairGroupPath);
            // A new LocalizedString is built from the old name and only UserDefinedString is set,
            // so whatever the copy carries over from the old name is kept.
            hairGroup.Name = new LocalizedString(hairGroup.Name) {UserDefinedString = value};

            return true;
        }

        public override string ToString()
        {
            return string.Format("{0} (hairGroupPath: {1}, value: {2})", GetType(), hairGroupPath, value);
        }
    }
}
