/*
 * Sets whether one hair group is visible. The base is built with the group's transferable id and
 * true, and this class supplies only the change itself in ModifyTransferable. That method ignores
 * its transferable argument and reaches the group through the model by its path.
 */
using CyveZo.Common.AssetTypes;
using CyveZo.Common.SpecificTypes;
using CyveZo.Common.TransferableTypes;
using CyveZo.Restorable;

namespace CyveZo.Editing.History.Command
{
    public sealed class SetHairGroupIsVisibleCommand : EasyTransferableModificationSyncCommandBase
    {
        private readonly IHairGroupPath hairGroupPath;
        private readonly bool value;

        public SetHairGroupIsVisibleCommand(IHairGroupPath hairGroupPath, bool value) : base(hairGroupPath.TransferableId, true)
        {
            this.hairGroupPath = hairGroupPath;
            this.value = value;
        }


        protected override bool ModifyTransferable(RestorationInfo restorationInfo, AssetUpdateInfo updateInfo, Model model, Transferable transferable)
        {
            model.GetHairGroup(hairGroupPath).IsVisible = value;
            return true;
        }

        public override string ToString() => $"{GetType()} (hairGroupPath: {hairGroupPath}, value: {value})";
    }
}
