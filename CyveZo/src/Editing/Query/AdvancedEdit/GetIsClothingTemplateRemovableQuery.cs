/*
 * Reports whether a transferable counts as an additional template type, judged only by its type
 * id; the transferable id must exist in the model.
 */
using CyveZo.Common.TransferableTypes;
using Model = CyveZo.Common.SpecificTypes.Model;

namespace CyveZo.Editing.Query.AdvancedEdit
{
    public sealed class GetIsClothingTemplateRemovableQuery : ISyncQuery<bool>
    {
        private readonly string _transferableId;

        public GetIsClothingTemplateRemovableQuery(string transferableId)
        {
            _transferableId
                = transferableId;
        }

        public bool Execute(Model model)
        {
            var typeId = model.Transferables[_transferableId].TypeId;
            return TransferableType.IsAdditionalTemplateType(typeId);
        }
    }
}
