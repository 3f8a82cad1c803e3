/*
 * Returns the display name from the header of the transferable with the given id, read directly
 * from the model's Transferables map.
 */
namespace CyveZo.Editing.Query
{
    using CyveZo.Common.SpecificTypes;
    using CyveZo.Protobuf;

    /// <summary>
    /// 指定されたトランスファラブルの表示名を取得するクエリです。
    /// </summary>
    public class GetTransferableDisplayNameQuery : ISyncQuery<LocalizedString>
    {
        private readonly string transferableId;

        public GetTransferableDisplayNameQuery(string transferableId)
        {
            this.transferableId = transferableId;
        }

        public LocalizedString Execute(Model model)
        {
            return model.Transferables[this.transferableId].Header.DisplayName;
        }
    }
}
