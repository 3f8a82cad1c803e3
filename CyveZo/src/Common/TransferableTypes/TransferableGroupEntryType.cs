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
        // Tested for by callers; the saved entry (its oneof) holds none of these, so no entry has them.
        Texture,
        Configuration,
        Reference2D,
        Reference3D,
        EmbeddedStructuredMesh,
        PolyBrushCage,
    }
}
