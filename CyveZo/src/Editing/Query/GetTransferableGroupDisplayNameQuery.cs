/*
 * Returns the display name from the header of the transferable group with the given id, read
 * directly from the model's TransferableGroups map.
 */
namespace CyveZo.Editing.Query
{
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Protobuf;

    /// <summary>
    /// 指定されたトランスファラブルグループの表示名を取得するクエリです。
    /// </summary>
    public sealed class GetTransferableGroupDisplayNameQuery : ISyncQuery<LocalizedString>
    {
        private readonly string transferableGroupId;

        public GetTransferableGroupDisplayNameQuery(string transferableGroupId)
        {
            this.transferableGroupId = transferableGroupId;
        }

        public LocalizedString Execute(Model model)
        {
            return model.TransferableGroups[this.transferableGroupId].Header.DisplayName;
        }
    }
}
