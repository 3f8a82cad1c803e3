/*
 * Builds and exposes the schema descriptor for the texture message. The static constructor decodes
 * an embedded serialized descriptor and links it to the wrapper-type, header and texture enum
 * descriptors it depends on. It also binds the message to the Texture class, its Parser and its
 * twelve property names. Descriptor returns the result once the constructor has run.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/texture/texture.proto</summary>
  public static class TextureReflection {

    #region Descriptor
    /// <summary>
    /// Reading this property runs the static constructor first, so callers never see an unbuilt
    /// descriptor.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static TextureReflection() {
      // The decoded bytes form a serialized file descriptor; the string pieces are only
      // concatenated before decoding.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Chxhc3NldHMvdGV4dHVyZS90ZXh0dXJlLnByb3RvEgp2cm9pZF9jb3JlGh5n",
            "b29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aE2Fzc2V0cy9oZWFkZXIu",
            "cHJvdG8aKGFzc2V0cy90ZXh0dXJlL3RleHR1cmVfY29sb3Jfc3BhY2UucHJv",
            "dG8aKGFzc2V0cy90ZXh0dXJlL3RleHR1cmVfZmlsdGVyX21vZGUucHJvdG8a",
            "I2Fzc2V0cy90ZXh0dXJlL3RleHR1cmVfZm9ybWF0LnByb3RvGiJhc3NldHMv",
            "dGV4dHVyZS90ZXh0dXJlX3VzYWdlLnByb3RvGiZhc3NldHMvdGV4dHVyZS90",
            "ZXh0dXJlX3dyYXBfbW9kZS5wcm90bxomYXNzZXRzL3RleHR1cmUvdGV4dHVy",
            "ZV9lZGl0X3R5cGUucHJvdG8ixQQKB1RleHR1cmUSLQoMYXNzZXRfaGVhZGVy",
            "GAEgASgLMhcudnJvaWRfY29yZS5Bc3NldEhlYWRlchITCgtvYmplY3RfbmFt",
            "ZRgCIAEoCRIpCgZmb3JtYXQYAyABKA4yGS52cm9pZF9jb3JlLlRleHR1cmVG",
            "b3JtYXQSMgoLY29sb3Jfc3BhY2UYBCABKA4yHS52cm9pZF9jb3JlLlRleHR1",
            "cmVDb2xvclNwYWNlEg4KBm1pcG1hcBgFIAEoCBIyCgtmaWx0ZXJfbW9kZRgG",
            "IAEoDjIdLnZyb2lkX2NvcmUuVGV4dHVyZUZpbHRlck1vZGUSMAoLd3JhcF9t",
            "b2RlX3UYByABKA4yGy52cm9pZF9jb3JlLlRleHR1cmVXcmFwTW9kZRIwCgt3",
            "cmFwX21vZGVfdhgIIAEoDjIbLnZyb2lkX2NvcmUuVGV4dHVyZVdyYXBNb2Rl",
            "EicKBXVzYWdlGAkgASgOMhgudnJvaWRfY29yZS5UZXh0dXJlVXNhZ2USNAoJ",
            "aW1hZ2VfaWRzGAogAygLMiEudnJvaWRfY29yZS5UZXh0dXJlLkltYWdlSWRz",
            "RW50cnkSLgoJZWRpdF90eXBlGAsgASgOMhsudnJvaWRfY29yZS5UZXh0dXJl",
            "RWRpdFR5cGUSLwoJbWVyZ2Vfa2V5GAwgASgLMhwuZ29vZ2xlLnByb3RvYnVm",
            "LlN0cmluZ1ZhbHVlGi8KDUltYWdlSWRzRW50cnkSCwoDa2V5GAEgASgFEg0K",
            "BXZhbHVlGAIgASgJOgI4AUIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90",
            "bzM="));
      // Every descriptor in the dependency array is built before this one. The twelve names map
      // the message's fields onto Texture's properties, and the trailing one-element array
      // supplies a single nested-type slot that is left null.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.TextureColorSpaceReflection.Descriptor, global::CyveZo.Protobuf.TextureFilterModeReflection.Descriptor, global::CyveZo.Protobuf.TextureFormatReflection.Descriptor, global::CyveZo.Protobuf.TextureUsageReflection.Descriptor, global::CyveZo.Protobuf.TextureWrapModeReflection.Descriptor, global::CyveZo.Protobuf.TextureEditTypeReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Texture), global::CyveZo.Protobuf.Texture.Parser, new[]{ "AssetHeader", "ObjectName", "Format", "ColorSpace", "Mipmap", "FilterMode", "WrapModeU", "WrapModeV", "Usage", "ImageIds", "EditType", "MergeKey" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, })
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
