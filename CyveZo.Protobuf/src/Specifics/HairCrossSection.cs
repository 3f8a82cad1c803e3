/*
 * Lists the hair cross-section shapes a protobuf message stores as integers, each tagged with its
 * schema name for reflection and JSON.
 */
#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
public enum HairCrossSection {
  [pbr::OriginalName("Diamond")]
  Diamond,
  [pbr::OriginalName("Triangle")]
  Triangle,
  [pbr::OriginalName("UnfilledTriangle")]
  UnfilledTriangle,
  [pbr::OriginalName("Flat")]
  Flat,
  [pbr::OriginalName("Triangle2")]
  Triangle2,
  [pbr::OriginalName("UnfilledTriangle2")]
  UnfilledTriangle2,
  /// <summary>
  /// Numbered 6, since values count up from Diamond at 0.
  /// </summary>
  [pbr::OriginalName("UnfilledTriangleCompatibleWithTriangle")]
  UnfilledTriangleCompatibleWithTriangle,
}
}
#pragma warning restore 1591
