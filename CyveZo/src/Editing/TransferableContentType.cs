namespace CyveZo.Editing
{
    /// <summary>
    /// Which part of a transferable an update touched. Anything matches any type (see Match).
    /// </summary>
    public enum TransferableContentType
    {
        NoContent,
        Anything,
        Image,
        BlendShape,
        BoneTransformParameter,
        BoolParameter,
        ColorParameter,
        HairGuide,
        HairStrand,
        HairStrandAttributes,
        HairGroupAttributes,
        HairGroupChildren,
        BoneGroupAttributes,
        // A full model change.
        Model,
    }
}
