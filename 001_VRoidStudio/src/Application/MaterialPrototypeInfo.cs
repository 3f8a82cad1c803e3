namespace VRoidStudio.Application
{
  /// <summary>
  /// Immutable description of one material prototype.
  /// </summary>
  class MaterialPrototypeInfo
  {
    public string MaterialId { get; }
    public string CoreId { get; }
    public string PrototypeId { get; }
    public string TextureId { get; }
    public string GuideId { get; }
    public string[] Tags { get; }
    public string SphereAddTextureIdBase { get; }

    public MaterialPrototypeInfo(string materialId, string coreId, string prototypeId, string textureId, string guideId,
      string sphereAddTextureIdBase, string[] tags)
    {
      MaterialId = materialId;
      CoreId = coreId;
      TextureId = textureId;
      GuideId = guideId;
      SphereAddTextureIdBase = sphereAddTextureIdBase;
      PrototypeId = prototypeId;
      // Tags is copied, so later changes to the caller's array do not reach it. Null tags throw
      // here.
      Tags = new string[tags.Length];
      tags.CopyTo(Tags, 0);
    }
  }
}
