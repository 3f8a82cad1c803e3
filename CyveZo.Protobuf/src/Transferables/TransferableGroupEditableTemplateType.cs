/*
 * A protobuf enum of editable template kinds numbered Mesh 0 through Glasses 4 in order, each
 * tagged with its schema name.
 */
#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Transferables {
public enum TransferableGroupEditableTemplateType {
  [pbr::OriginalName("Mesh")]
  Mesh,
  [pbr::OriginalName("Overlay")]
  Overlay,
  [pbr::OriginalName("AlphaMask")]
  AlphaMask,
  [pbr::OriginalName("Attachment")]
  Attachment,
  [pbr::OriginalName("Glasses")]
  Glasses,
}
}
#pragma warning restore 1591
