/*
 * Builds and exposes the protobuf file descriptor for the Transferable schema and its
 * TransferableSavedType enum. The static constructor runs once, on first access to Descriptor. It
 * decodes the embedded serialized descriptor, links it to the Header and SpecificCollection
 * descriptors it depends on, and binds the generated CLR types. Reflection, JSON formatting and
 * message parsing for Transferable all read from this one shared descriptor.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Transferables {

  /// <summary>Holder for reflection information generated from transferables/transferable/transferable.proto</summary>
  public static partial class TransferableReflection {

    #region Descriptor
    /// <summary>File descriptor for transferables/transferable/transferable.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TransferableReflection() {
      // The serialized descriptor is stored as base64 split over several literals, which are
      // joined and decoded back to raw bytes here.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci10cmFuc2ZlcmFibGVzL3RyYW5zZmVyYWJsZS90cmFuc2ZlcmFibGUucHJv",
            "dG8SGHZyb2lkX2NvcmUudHJhbnNmZXJhYmxlcxoadHJhbnNmZXJhYmxlcy9o",
            "ZWFkZXIucHJvdG8aLnNwZWNpZmljcy9jb2xsZWN0aW9uL3NwZWNpZmljX2Nv",
            "bGxlY3Rpb24ucHJvdG8iqgIKDFRyYW5zZmVyYWJsZRI8CgZoZWFkZXIYASAB",
            "KAsyLC52cm9pZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlSGVh",
            "ZGVyEg8KB3R5cGVfaWQYAiABKAkSPAoKY29sbGVjdGlvbhgDIAEoCzIoLnZy",
            "b2lkX2NvcmUuc3BlY2lmaWNzLlNwZWNpZmljQ29sbGVjdGlvbhJFCgx2aXNp",
            "YmxlX3R5cGUYBCABKA4yLy52cm9pZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJh",
            "bnNmZXJhYmxlU2F2ZWRUeXBlEkYKDWVkaXRhYmxlX3R5cGUYBSABKA4yLy52",
            "cm9pZF9jb3JlLnRyYW5zZmVyYWJsZXMuVHJhbnNmZXJhYmxlU2F2ZWRUeXBl",
            "KlUKFVRyYW5zZmVyYWJsZVNhdmVkVHlwZRIMCghOb3RTYXZlZBAAEgcKA09m",
            "ZhABEgYKAk9uEAISDgoKQ3VzdG9tVHlwZRABEgkKBVNhdmVkEAIaAhABQiCq",
            "Ah1DeXZlWm8uUHJvdG9idWYuVHJhbnNmZXJhYmxlc2IGcHJvdG8z"));
      // Reading the dependency descriptors forces their reflection classes to initialise first.
      // The type info binds the enum and the Transferable message, with its parser and its
      // property names, to the descriptor's declarations in the same order. Reordering either
      // array would pair the wrong CLR types or properties with the wrong descriptor entries.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.Transferables.HeaderReflection.Descriptor, global::CyveZo.Protobuf.Specifics.SpecificCollectionReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::CyveZo.Protobuf.Transferables.TransferableSavedType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Transferables.Transferable), global::CyveZo.Protobuf.Transferables.Transferable.Parser, new[]{ "Header", "TypeId", "Collection", "VisibleType", "EditableType" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
