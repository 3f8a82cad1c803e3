/*
 * Builds the file descriptor that declares the CompositionMode enum and ties it to the C# enum
 * type. The file declares no message classes. Descriptors that use the enum, such as
 * ColorOverlayModifierReflection, list this Descriptor as a dependency. Reading it from there runs
 * this static constructor before their own descriptors are built.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/common/texture/composition_mode.proto</summary>
  public static partial class CompositionModeReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/common/texture/composition_mode.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static CompositionModeReflection() {
      // The descriptor is decoded from base64 once, on first access to CompositionModeReflection.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci9zcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvY29tcG9zaXRpb25fbW9kZS5w",
            "cm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MqvAUKD0NvbXBvc2l0aW9uTW9k",
            "ZRIVChFDb21wb3NpdGlvbk5vcm1hbBAAEhUKEUNvbXBvc2l0aW9uRGl0aGVy",
            "EAESFQoRQ29tcG9zaXRpb25EYXJrZW4QAhIXChNDb21wb3NpdGlvbk11bHRp",
            "cGx5EAMSGAoUQ29tcG9zaXRpb25Db2xvckJ1cm4QBBIZChVDb21wb3NpdGlv",
            "bkxpbmVhckJ1cm4QBRIaChZDb21wb3NpdGlvbkRhcmtlckNvbG9yEAYSFgoS",
            "Q29tcG9zaXRpb25MaWdodGVuEAcSFQoRQ29tcG9zaXRpb25TY3JlZW4QCBIZ",
            "ChVDb21wb3NpdGlvbkNvbG9yRG9kZ2UQCRIaChZDb21wb3NpdGlvbkxpbmVh",
            "ckRvZGdlEAoSGwoXQ29tcG9zaXRpb25MaWdodGVyQ29sb3IQCxIWChJDb21w",
            "b3NpdGlvbk92ZXJsYXkQDBIYChRDb21wb3NpdGlvblNvZnRMaWdodBANEhgK",
            "FENvbXBvc2l0aW9uSGFyZExpZ2h0EA4SGQoVQ29tcG9zaXRpb25WaXZpZExp",
            "Z2h0EA8SGgoWQ29tcG9zaXRpb25MaW5lYXJMaWdodBAQEhcKE0NvbXBvc2l0",
            "aW9uUGluTGlnaHQQERIWChJDb21wb3NpdGlvbkhhcmRNaXgQEhIZChVDb21w",
            "b3NpdGlvbkRpZmZlcmVuY2UQExIYChRDb21wb3NpdGlvbkV4Y2x1c2lvbhAU",
            "EhcKE0NvbXBvc2l0aW9uU3VidHJhY3QQFRIVChFDb21wb3NpdGlvbkRpdmlk",
            "ZRAWEhIKDkNvbXBvc2l0aW9uSHVlEBcSGQoVQ29tcG9zaXRpb25TYXR1cmF0",
            "aW9uEBgSFAoQQ29tcG9zaXRpb25Db2xvchAZEhkKFUNvbXBvc2l0aW9uTHVt",
            "aW5vY2l0eRAaQhyqAhlDeXZlWm8uUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90",
            "bzM="));
      // The first GeneratedClrTypeInfo argument lists the enum types, here just CompositionMode.
      // The parser and message arguments are null because the file defines no messages. No other
      // descriptors are imported.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Specifics.CompositionMode), }, null, null));
    }
    #endregion

  }
}

#endregion Designer generated code
