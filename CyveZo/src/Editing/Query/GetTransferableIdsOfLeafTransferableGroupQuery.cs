/*
 * Returns the ids of all transferable entries of a transferable group, in entry order.
 */
namespace CyveZo.Editing.Query
{
    using System.Linq;
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Common.TransferableTypes;

    /// <summary>
    /// 指定された末端データのトランスファラブルグループに含まれるトランスファラブルのIDを取得するクエリです。
    /// </summary>
    public sealed class GetTransferableIdsOfLeafTransferableGroupQuery : ISyncQuery<string[]>
    {
        private readonly string transferableGroupId;

        public GetTransferableIdsOfLeafTransferableGroupQuery(string transferableGroupId)
        {
            this.transferableGroupId = transferableGroupId;
        }

        public string[] Execute(Model model)
        {
            // Unlike the single-id query, this never throws on the count: a group with no
            // transferable entries gives an empty array.
            return model.TransferableGroups[this.transferableGroupId].Entries.Where(entry => entry.Type == TransferableGroupEntryType.Transferable).Select(entry => entry.TransferableId).ToArray();
        }
    }
}
