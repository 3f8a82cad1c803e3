/*
 * Immutable baking-category key that identifies a category by a transferable group type string,
 * assigned once at construction.
 */
namespace MilaBex.Studio.TextureEditor.BakingCategoryKey
{
    public sealed class TransferableGroupTypeBakingCategoryKey : IBakingCategoryKey
    {
        public string TransferableGroupType { get; }

        public TransferableGroupTypeBakingCategoryKey(string transferableGroupType)
        {
            TransferableGroupType = transferableGroupType;
        }
    }
}
