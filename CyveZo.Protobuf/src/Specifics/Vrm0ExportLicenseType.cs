/*
 * A protobuf enum of license kinds numbered 0 to 8 in declaration order, each tagged with its
 * schema name.
 */
#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
public enum Vrm0ExportLicenseType {
  /// <summary>
  /// At 0, RedistributionProhibited is what an unset field reads as, while Other ends the range at
  /// 8.
  /// </summary>
  [pbr::OriginalName("RedistributionProhibited")]
  RedistributionProhibited,
  [pbr::OriginalName("Cc0")]
  Cc0,
  [pbr::OriginalName("CcBy")]
  CcBy,
  [pbr::OriginalName("CcByNc")]
  CcByNc,
  [pbr::OriginalName("CcBySa")]
  CcBySa,
  [pbr::OriginalName("CcByNcSa")]
  CcByNcSa,
  [pbr::OriginalName("CcByNd")]
  CcByNd,
  [pbr::OriginalName("CcByNcNd")]
  CcByNcNd,
  [pbr::OriginalName("Other")]
  Other,
}
}
#pragma warning restore 1591
