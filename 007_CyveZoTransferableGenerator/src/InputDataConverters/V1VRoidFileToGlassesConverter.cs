using CyveZo.TransferableGenerator.Definition;
using CyveZo.Common.SpecificTypes;

namespace CyveZo.TransferableGenerator.InputDataConverters {
  /// <summary>
  /// This type declares no members.
  /// </summary>
  public static class V1VRoidFileToGlassesConverter {
  }
}
