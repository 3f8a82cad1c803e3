namespace VRoidStudio.PhotoBooth
{
    /// <summary>
    /// How far the export merges materials into atlases; None keeps every material.
    /// </summary>
    public enum MaterialReductionMode
    {
        None,
        High,
        Medium,
        Low,
    }

    /// <summary>
    /// Edge length of the atlas textures; AtlasResolutionExtension.GetValue gives the pixels.
    /// </summary>
    public enum AtlasResolution
    {
        Resolution_4K,
        Resolution_2K,
    }

    /// <summary>
    /// Original keeps texture sizes; Shrinked lets the export scale them down.
    /// </summary>
    public enum TextureCompressionMode
    {
        Original,
        Shrinked,
    }
}
