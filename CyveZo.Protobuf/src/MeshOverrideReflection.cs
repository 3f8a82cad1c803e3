/*
 * Declares the MeshOverride message type to the protobuf runtime, with key, flags, priority and
 * entries fields. A static constructor decodes a serialized file descriptor, links it to the
 * descriptor of the mesh override entry file it imports, and maps the message to the MeshOverride
 * class and its Parser. Reading Descriptor triggers this one-time setup.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {
public static class MeshOverrideReflection {

  #region Descriptor
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static MeshOverrideReflection() {
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
      "CiVhc3NldHMvcGFydF9ncm91cC9tZXNoX292ZXJyaWRlLnByb3RvEgp2cm9p",
      "ZF9jb3JlGithc3NldHMvcGFydF9ncm91cC9tZXNoX292ZXJyaWRlX2VudHJ5",
      "LnByb3RvImwKDE1lc2hPdmVycmlkZRILCgNrZXkYASABKAkSDQoFZmxhZ3MY",
      "AiADKAkSEAoIcHJpb3JpdHkYAyABKAUSLgoHZW50cmllcxgEIAMoCzIdLnZy",
      "b2lkX2NvcmUuTWVzaE92ZXJyaWRlRW50cnlCFaoCElZSb2lkQ29yZS5Qcm90",
      "b2J1ZmIGcHJvdG8z"));
    // Reading MeshOverrideEntryReflection.Descriptor here forces that file's descriptor to be
    // built first, because this descriptor refers to its entry message type.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::CyveZo.Protobuf.MeshOverrideEntryReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.MeshOverride), global::CyveZo.Protobuf.MeshOverride.Parser, new[]{ "Key", "Flags", "Priority", "Entries" }, null, null, null)
        }));
  }
  #endregion

}

}

#endregion Designer generated code
