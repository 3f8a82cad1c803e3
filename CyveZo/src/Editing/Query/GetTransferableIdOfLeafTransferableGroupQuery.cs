/*
 * Returns the id of the single transferable entry of a leaf transferable group, and fails when
 * there is not exactly one.
 */
namespace CyveZo.Editing.Query
{
    using System;
    using System.Linq;
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Common.TransferableTypes;

    /// <summary>
    /// 指定された末端データのトランスファラブルグループに含まれるトランスファラブルのIDを取得するクエリです。
    /// </summary>
    public sealed class GetTransferableIdOfLeafTransferableGroupQuery : ISyncQuery<string>
    {
        private readonly string transferableGroupId;

        public GetTransferableIdOfLeafTransferableGroupQuery(string transferableGroupId)
        {
            this.transferableGroupId = transferableGroupId;
        }

        public string Execute(Model model)
        {
            var entries = model.TransferableGroups[this.transferableGroupId].Entries.Where(entry => entry.Type == TransferableGroupEntryType.Transferable);
            // Zero or several transferable entries both throw InvalidOperationException; entries
            // of other types are not counted.
            if (entries.Count() != 1)
            {
                throw new InvalidOperationException("The number of transferable entries in transferable group " + this.transferableGroupId + " is expected to be 1");
            }

            // The filtered sequence is lazy, so First enumerates the entries again.
            return entries.First().TransferableId;
        }
    }
}
