#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Enums
namespace CyveZo.Protobuf {

#if ENUM_REPEAT // repeats of CommonRenderMode (CommonRenderMode.cs) and MeshTopology (MeshTopology.cs), the copies built
  /// <summary>
  /// Values are stored on the wire as integers, so existing numbers must not be renumbered; numbers
  /// not listed here can still be read.
  /// </summary>
  public enum CommonRenderMode {
    [pbr::OriginalName("Opaque")] Opaque = 0,
    [pbr::OriginalName("Cutout")] Cutout = 1,
    [pbr::OriginalName("Transparent")] Transparent = 2,
  }

  /// <summary>
  /// Triangles is the only value, and with 0 it is also the default for an unset field.
  /// </summary>
  public enum MeshTopology {
    [pbr::OriginalName("Triangles")] Triangles = 0,
  }

#endif
  /// <summary>
  /// Body is 0, so an unset category reads as Body; new categories must take unused numbers.
  /// </summary>
  public enum PartSubCategory {
    [pbr::OriginalName("Body")] Body = 0,
    [pbr::OriginalName("Foot")] Foot = 1,
    [pbr::OriginalName("Hand")] Hand = 2,
    [pbr::OriginalName("Head")] Head = 3,
    [pbr::OriginalName("Face")] Face = 4,
    [pbr::OriginalName("ClothingTops")] ClothingTops = 5,
    [pbr::OriginalName("ClothingBottoms")] ClothingBottoms = 6,
    [pbr::OriginalName("AccessoryHead")] AccessoryHead = 7,
    [pbr::OriginalName("AccessoryFace")] AccessoryFace = 8,
    [pbr::OriginalName("AccessoryNeck")] AccessoryNeck = 9,
    [pbr::OriginalName("AccessoryHand")] AccessoryHand = 10,
    [pbr::OriginalName("AccessoryLeg")] AccessoryLeg = 11,
    [pbr::OriginalName("Shoes")] Shoes = 12,
    [pbr::OriginalName("Hair")] Hair = 13,
    [pbr::OriginalName("BaseHair")] BaseHair = 14,
  }

  /// <summary>
  /// The C# name Srgb differs from the schema name SRGB, which the OriginalName attribute keeps for
  /// JSON and reflection.
  /// </summary>
  public enum TextureColorSpace {
    /// <summary>
    /// sRGB
    /// </summary>
    [pbr::OriginalName("SRGB")] Srgb = 0,
    /// <summary>
    /// Linear color space
    /// </summary>
    [pbr::OriginalName("Linear")] Linear = 1,
  }

  public enum TextureEditType {
    /// <summary>
    /// None is 0, so an unset edit type means no editing.
    /// </summary>
    [pbr::OriginalName("None")] None = 0,
    [pbr::OriginalName("ColorPaint")] ColorPaint = 1,
    [pbr::OriginalName("MatcapWarp")] MatcapWarp = 2,
  }

  public enum TextureFilterMode {
    [pbr::OriginalName("Nearest")] Nearest = 0,
    [pbr::OriginalName("Bilinear")] Bilinear = 1,
    [pbr::OriginalName("Trilinear")] Trilinear = 2,
  }

  public enum TextureFormat {
    [pbr::OriginalName("RGB8")] Rgb8 = 0,
    [pbr::OriginalName("RGBA8")] Rgba8 = 1,
  }

  public enum TextureUsage {
    [pbr::OriginalName("Color")] Color = 0,
    [pbr::OriginalName("Normal")] Normal = 1,
    [pbr::OriginalName("Matcap")] Matcap = 2,
    [pbr::OriginalName("Mask")] Mask = 3,
    [pbr::OriginalName("Ramp")] Ramp = 4,
  }

  public enum TextureWrapMode {
    [pbr::OriginalName("Clamp")] Clamp = 0,
    [pbr::OriginalName("Mirror")] Mirror = 1,
    [pbr::OriginalName("Repeat")] Repeat = 2,
  }

  #endregion

}

#endregion Designer generated code
