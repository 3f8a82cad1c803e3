namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// Which field a TransferableGroupEntry carries.
    /// </summary>
    public enum TransferableGroupEntryType
    {
        TransferableGroup,
        Transferable,
        Clear,
        ClearByResourceName,
        RecommendedTransferableGroup,
    }
}
