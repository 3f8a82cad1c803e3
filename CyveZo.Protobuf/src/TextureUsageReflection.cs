/*
 * Supplies Google.Protobuf reflection with the descriptor for the TextureUsage enum. On first use
 * of the class, the static constructor concatenates and decodes the Base64 text, then links it
 * into a FileDescriptor. That descriptor stays cached for the Descriptor property.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture_usage.proto</summary>
  public static partial class TextureUsageReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/texture/texture_usage.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor; Descriptor hands out this same object every time.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static TextureUsageReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJhc3NldHMvdGV4dHVyZS90ZXh0dXJlX3VzYWdlLnByb3RvEgp2cm9pZF9j",
            "b3JlKkUKDFRleHR1cmVVc2FnZRIJCgVDb2xvchAAEgoKBk5vcm1hbBABEgoK",
            "Bk1hdGNhcBACEggKBE1hc2sQAxIICgRSYW1wEARCEqoCD0N5dmVaby5Qcm90",
            "b2J1ZmIGcHJvdG8z"));
      // No imports are linked, and TextureUsage is registered as the only enum type, so this file
      // defines no message classes.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.TextureUsage), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
