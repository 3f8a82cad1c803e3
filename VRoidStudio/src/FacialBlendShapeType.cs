namespace VRoidStudio
{
    /// <summary>
    /// Expression shapes are offered in the photo booth's expression lists; Design shapes only
    /// shape the face.
    /// </summary>
    internal enum FacialBlendShapeType
    {
        Expression,
        Design,
    }
}
