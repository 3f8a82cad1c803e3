/*
 * A protobuf enum of saved states numbered NotSaved 0, Off 1 and On 2.
 */
#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Transferables {
public enum TransferableSavedType {
  [pbr::OriginalName("NotSaved")]
  NotSaved,
  [pbr::OriginalName("Off")]
  Off,
  [pbr::OriginalName("On")]
  On,
  /// <summary>
  /// CustomType and Saved alias the numbers 1 and 2. PreferredAlias = false makes formatting print
  /// Off and On, while parsing accepts either name.
  /// </summary>
  [pbr::OriginalName("CustomType", PreferredAlias = false)] CustomType = Off,
  [pbr::OriginalName("Saved", PreferredAlias = false)] Saved = On,
}
}
#pragma warning restore 1591
