/*
 * Pairs a payload with the transferable id and collection it belongs to. All three are set only
 * through the constructor here.
 */
using CyveZo.Common.SpecificTypes;
namespace CyveZo.Editing {
    public struct CollectionAssociated<T> {
        public string TransferableId { get; }
        public SpecificCollection Collection { get; private set; }
        public T Data { get; private set; }

        public CollectionAssociated(string transferableId, SpecificCollection collection, T data) {
            TransferableId = transferableId;
            Collection = collection;
            Data = data;
        }
    }
}
