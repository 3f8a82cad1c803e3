/*
 * A two-value protobuf enum: Disallow is 0 and so the unset default, and Allow is 1.
 */
#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
public enum Vrm0ExportUssageLicense {
  [pbr::OriginalName("Disallow")]
  Disallow,
  [pbr::OriginalName("Allow")]
  Allow,
}
}
#pragma warning restore 1591
