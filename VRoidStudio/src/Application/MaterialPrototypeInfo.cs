/*
 * An immutable record of the string identifiers and editor tags for one material prototype, set
 * once by the constructor.
 */
namespace VRoidStudio.Application
{
  class MaterialPrototypeInfo
  {
    public string MaterialId { get; }
    public string CoreId { get; }
    public string PrototypeId { get; }
    public string TextureId { get; }
    public string GuideId { get; }
    public string[] Tags { get; }
    public string SphereAddTextureIdBase { get; }

    /// <summary>
    /// Parameters land in differently named properties: description goes to MaterialId,
    /// materialPath to CoreId, shaderName to PrototypeId, textureAssetPath to TextureId,
    /// textureGuideAssetPath to GuideId and matcapAssetPath to SphereAddTextureIdBase.
    /// </summary>
    public MaterialPrototypeInfo(string description, string materialPath, string shaderName, string textureAssetPath, string textureGuideAssetPath,
      string matcapAssetPath, string[] supportedEditors)
    {
      MaterialId = description;
      CoreId = materialPath;
      TextureId = textureAssetPath;
      GuideId = textureGuideAssetPath;
      SphereAddTextureIdBase = matcapAssetPath;
      PrototypeId = shaderName;
      // Copied, so later changes to the caller's array don't reach Tags; a null array throws here.
      Tags = new string[supportedEditors.Length];
      supportedEditors.CopyTo(Tags, 0);
    }
  }
}
