/*
 * Builds the reflection descriptor for the AppState message, whose single field Vrm0Export is a
 * message type from an imported file. The static constructor decodes the embedded descriptor,
 * resolves the Vrm0Export dependency by reading its holder's Descriptor, and binds the AppState
 * type and parser. The AppState class itself is declared in a separate partial part of the code.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/app_state/app_state.proto</summary>
  public static partial class AppStateReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/app_state/app_state.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor, which the runtime runs before the first read of
    /// Descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static AppStateReflection() {
      // The concatenated pieces decode to the serialized file descriptor.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNzcGVjaWZpY3MvYXBwX3N0YXRlL2FwcF9zdGF0ZS5wcm90bxIUdnJvaWRf",
            "Y29yZS5zcGVjaWZpY3MaMXNwZWNpZmljcy9hcHBfc3RhdGUvdnJtMF9leHBv",
            "cnQvdnJtMF9leHBvcnQucHJvdG8iQQoIQXBwU3RhdGUSNQoLdnJtMF9leHBv",
            "cnQYASABKAsyIC52cm9pZF9jb3JlLnNwZWNpZmljcy5Wcm0wRXhwb3J0Qhyq",
            "AhlDeXZlWm8uUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
      // Reading Vrm0ExportReflection.Descriptor here makes that holder initialize first, so the
      // dependency exists before this descriptor is linked to it.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Specifics.Vrm0ExportReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.AppState), global::CyveZo.Protobuf.Specifics.AppState.Parser, new[]{ "Vrm0Export" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
