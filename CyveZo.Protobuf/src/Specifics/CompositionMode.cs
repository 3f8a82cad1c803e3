#pragma warning disable 1591
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
/// <summary>
/// No member has an explicit value, so numbers count up from 0 in declaration order:
/// CompositionScreen is 8 and CompositionLuminocity is 26. Inserting or reordering members changes
/// what already stored messages decode to.
/// </summary>
public enum CompositionMode {
  /// <summary>
  /// At value 0, CompositionNormal is also what a field of this type reads as when the message
  /// never set it.
  /// </summary>
  [pbr::OriginalName("CompositionNormal")]
  CompositionNormal,
  [pbr::OriginalName("CompositionDither")]
  CompositionDither,
  [pbr::OriginalName("CompositionDarken")]
  CompositionDarken,
  [pbr::OriginalName("CompositionMultiply")]
  CompositionMultiply,
  [pbr::OriginalName("CompositionColorBurn")]
  CompositionColorBurn,
  [pbr::OriginalName("CompositionLinearBurn")]
  CompositionLinearBurn,
  [pbr::OriginalName("CompositionDarkerColor")]
  CompositionDarkerColor,
  [pbr::OriginalName("CompositionLighten")]
  CompositionLighten,
  [pbr::OriginalName("CompositionScreen")]
  CompositionScreen,
  [pbr::OriginalName("CompositionColorDodge")]
  CompositionColorDodge,
  [pbr::OriginalName("CompositionLinearDodge")]
  CompositionLinearDodge,
  [pbr::OriginalName("CompositionLighterColor")]
  CompositionLighterColor,
  [pbr::OriginalName("CompositionOverlay")]
  CompositionOverlay,
  [pbr::OriginalName("CompositionSoftLight")]
  CompositionSoftLight,
  [pbr::OriginalName("CompositionHardLight")]
  CompositionHardLight,
  [pbr::OriginalName("CompositionVividLight")]
  CompositionVividLight,
  [pbr::OriginalName("CompositionLinearLight")]
  CompositionLinearLight,
  [pbr::OriginalName("CompositionPinLight")]
  CompositionPinLight,
  [pbr::OriginalName("CompositionHardMix")]
  CompositionHardMix,
  [pbr::OriginalName("CompositionDifference")]
  CompositionDifference,
  [pbr::OriginalName("CompositionExclusion")]
  CompositionExclusion,
  [pbr::OriginalName("CompositionSubtract")]
  CompositionSubtract,
  [pbr::OriginalName("CompositionDivide")]
  CompositionDivide,
  [pbr::OriginalName("CompositionHue")]
  CompositionHue,
  [pbr::OriginalName("CompositionSaturation")]
  CompositionSaturation,
  [pbr::OriginalName("CompositionColor")]
  CompositionColor,
  [pbr::OriginalName("CompositionLuminocity")]
  CompositionLuminocity,
}
}
#pragma warning restore 1591
