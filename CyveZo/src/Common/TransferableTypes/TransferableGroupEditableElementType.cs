namespace CyveZo.Common.TransferableTypes
{
    /// <summary>
    /// Which payload a TransferableGroupEditableElement (or a template's content element) holds.
    /// </summary>
    public enum TransferableGroupEditableElementType
    {
        BoneTransform,
        Color,
        BlendShapeTransform,
        Image,
        Bool,
        Float,
        Template,
    }
}
