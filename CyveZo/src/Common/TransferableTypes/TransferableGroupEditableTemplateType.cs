namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// The kind of an editable template; mapped by name to the saved enum.
    /// </summary>
    public enum TransferableGroupEditableTemplateType
    {
        Mesh,
        Overlay,
        AlphaMask,
        Attachment,
        Glasses,
    }
}
