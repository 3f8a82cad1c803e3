/*
 * Builds the protobuf file descriptor for the GlobalResourceDefinition message once and exposes it
 * through Descriptor. The static constructor decodes the embedded Base64 descriptor and links it
 * against two dependency descriptors: the header file and the global resource texture file. It
 * then binds the GlobalResourceDefinition type, its parser and the property names AssetHeader and
 * Textures, in that order.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/global_resource_definition/global_resource_definition.proto</summary>
  public static partial class GlobalResourceDefinitionReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/global_resource_definition/global_resource_definition.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static GlobalResourceDefinitionReflection() {
      // The decoded bytes are the serialized descriptor that FromGeneratedCode parses and resolves
      // against the dependency array.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CkJhc3NldHMvZ2xvYmFsX3Jlc291cmNlX2RlZmluaXRpb24vZ2xvYmFsX3Jl",
            "c291cmNlX2RlZmluaXRpb24ucHJvdG8SCnZyb2lkX2NvcmUaE2Fzc2V0cy9o",
            "ZWFkZXIucHJvdG8aP2Fzc2V0cy9nbG9iYWxfcmVzb3VyY2VfZGVmaW5pdGlv",
            "bi9nbG9iYWxfcmVzb3VyY2VfdGV4dHVyZS5wcm90byJ+ChhHbG9iYWxSZXNv",
            "dXJjZURlZmluaXRpb24SLQoMYXNzZXRfaGVhZGVyGAEgASgLMhcudnJvaWRf",
            "Y29yZS5Bc3NldEhlYWRlchIzCgh0ZXh0dXJlcxgCIAMoCzIhLnZyb2lkX2Nv",
            "cmUuR2xvYmFsUmVzb3VyY2VUZXh0dXJlQhKqAg9DeXZlWm8uUHJvdG9idWZi",
            "BnByb3RvMw=="));
      // Reading both dependency descriptors runs their static constructors before this file is
      // linked. The property names pair with the descriptor's fields by position.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.GlobalResourceTextureReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.GlobalResourceDefinition), global::CyveZo.Protobuf.GlobalResourceDefinition.Parser, new[]{ "AssetHeader", "Textures" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
