/*
 * A protobuf enum numbered 0 to 2 in order, so OnlyAuthor is also the unset default.
 */
#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
public enum Vrm0ExportAllowedUser {
  [pbr::OriginalName("OnlyAuthor")]
  OnlyAuthor,
  [pbr::OriginalName("ExplicitlyLicensedPerson")]
  ExplicitlyLicensedPerson,
  [pbr::OriginalName("Everyone")]
  Everyone,
}
}
#pragma warning restore 1591
