/*
 * Holds the file descriptor for the Material schema. Its static constructor decodes the embedded
 * schema bytes and links them to the descriptors of every imported schema: wrappers, localized
 * string, shared and transfer element info, and the shader-keywords, render-mode,
 * texture-parameter and non-removable override schemas. It also registers the Material type with
 * its parser and property names. Other code reaches this schema only through Descriptor.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

namespace CyveZo.Protobuf.Specifics {

/// <summary>Holder for reflection information generated from specifics/common/material/material.proto</summary>
public static class MaterialReflection {

  #region Descriptor
  /// <summary>
  /// Set once by the static constructor and never reassigned afterwards.
  /// </summary>
  static pbr::FileDescriptor descriptor;

  /// <summary>File descriptor for specifics/common/material/material.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Reading this property triggers the static constructor, which in turn reads the Descriptor of
    // each dependency. The first access therefore initialises every imported schema as well. The
    // property-name array must list Material's fields in field order, or the runtime cannot match
    // properties to fields.
    get { return descriptor; }
  }

  /// <summary>
  /// Runs before first use of Descriptor, so the descriptor is built at most once per app domain.
  /// </summary>
  static MaterialReflection() {
    // The serialized file descriptor is split into pieces and joined before Base64 decoding; the
    // bytes must stay as they are, since the message types rely on the schema they encode.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CihzcGVjaWZpY3MvY29tbW9uL21hdGVyaWFsL21hdGVyaWFsLnByb3RvEhR2",
          "cm9pZF9jb3JlLnNwZWNpZmljcxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJz",
          "LnByb3RvGiFwcmltaXRpdmVzL2xvY2FsaXplZF9zdHJpbmcucHJvdG8aQHNw",
          "ZWNpZmljcy9zaGFyZWRfZWxlbWVudF9pbmZvL29wdGlvbmFsX3NoYXJlZF9l",
          "bGVtZW50X2luZm8ucHJvdG8aRHNwZWNpZmljcy90cmFuc2Zlcl9lbGVtZW50",
          "X2luZm8vb3B0aW9uYWxfdHJhbnNmZXJfZWxlbWVudF9pbmZvLnByb3RvGjhz",
          "cGVjaWZpY3MvY29tbW9uL21hdGVyaWFsL3NoYWRlcl9rZXl3b3Jkc19vdmVy",
          "cmlkZS5wcm90bxo0c3BlY2lmaWNzL2NvbW1vbi9tYXRlcmlhbC9yZW5kZXJf",
          "bW9kZV9vdmVycmlkZS5wcm90bxo6c3BlY2lmaWNzL2NvbW1vbi9tYXRlcmlh",
          "bC90ZXh0dXJlX3BhcmFtZXRlcl9vdmVycmlkZS5wcm90bxomc3BlY2lmaWNz",
          "L25vbl9yZW1vdmFibGVfb3ZlcnJpZGUucHJvdG8iyAwKCE1hdGVyaWFsEgoK",
          "AmlkGAEgASgJEkwKE3NoYXJlZF9lbGVtZW50X2luZm8YAiABKAsyLy52cm9p",
          "ZF9jb3JlLnNwZWNpZmljcy5PcHRpb25hbFNoYXJlZEVsZW1lbnRJbmZvElAK",
          "FXRyYW5zZmVyX2VsZW1lbnRfaW5mbxgDIAEoCzIxLnZyb2lkX2NvcmUuc3Bl",
          "Y2lmaWNzLk9wdGlvbmFsVHJhbnNmZXJFbGVtZW50SW5mbxI6ChRvYmplY3Rf",
          "bmFtZV9vdmVycmlkZRgEIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdW",
          "YWx1ZRI6Cg1uYW1lX292ZXJyaWRlGAUgASgLMiMudnJvaWRfY29yZS5PcHRp",
          "b25hbExvY2FsaXplZFN0cmluZxI6ChVyZW5kZXJfcXVldWVfb3ZlcnJpZGUY",
          "BiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1ZRI4ChJzaGFkZXJf",
          "aWRfb3ZlcnJpZGUYByABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
          "dWUSRgoUcmVuZGVyX21vZGVfb3ZlcnJpZGUYCCABKAsyKC52cm9pZF9jb3Jl",
          "LnNwZWNpZmljcy5SZW5kZXJNb2RlT3ZlcnJpZGUSTgoYc2hhZGVyX2tleXdv",
          "cmRzX292ZXJyaWRlGAkgASgLMiwudnJvaWRfY29yZS5zcGVjaWZpY3MuU2hh",
          "ZGVyS2V5d29yZHNPdmVycmlkZRJeChljb2xvcl9vdmVycmlkZV9wYXJhbWV0",
          "ZXJzGAogAygLMjsudnJvaWRfY29yZS5zcGVjaWZpY3MuTWF0ZXJpYWwuQ29s",
          "b3JPdmVycmlkZVBhcmFtZXRlcnNFbnRyeRJeChlmbG9hdF9vdmVycmlkZV9w",
          "YXJhbWV0ZXJzGAsgAygLMjsudnJvaWRfY29yZS5zcGVjaWZpY3MuTWF0ZXJp",
          "YWwuRmxvYXRPdmVycmlkZVBhcmFtZXRlcnNFbnRyeRJgChptYXRyaXhfb3Zl",
          "cnJpZGVfcGFyYW1ldGVycxgMIAMoCzI8LnZyb2lkX2NvcmUuc3BlY2lmaWNz",
          "Lk1hdGVyaWFsLk1hdHJpeE92ZXJyaWRlUGFyYW1ldGVyc0VudHJ5EmIKG3Rl",
          "eHR1cmVfb3ZlcnJpZGVfcGFyYW1ldGVycxgNIAMoCzI9LnZyb2lkX2NvcmUu",
          "c3BlY2lmaWNzLk1hdGVyaWFsLlRleHR1cmVPdmVycmlkZVBhcmFtZXRlcnNF",
          "bnRyeRJgChp2ZWN0b3Jfb3ZlcnJpZGVfcGFyYW1ldGVycxgOIAMoCzI8LnZy",
          "b2lkX2NvcmUuc3BlY2lmaWNzLk1hdGVyaWFsLlZlY3Rvck92ZXJyaWRlUGFy",
          "YW1ldGVyc0VudHJ5GmoKHENvbG9yT3ZlcnJpZGVQYXJhbWV0ZXJzRW50cnkS",
          "CwoDa2V5GAEgASgJEjkKBXZhbHVlGAIgASgLMioudnJvaWRfY29yZS5zcGVj",
          "aWZpY3MuTm9uUmVtb3ZhYmxlT3ZlcnJpZGU6AjgBGmoKHEZsb2F0T3ZlcnJp",
          "ZGVQYXJhbWV0ZXJzRW50cnkSCwoDa2V5GAEgASgJEjkKBXZhbHVlGAIgASgL",
          "MioudnJvaWRfY29yZS5zcGVjaWZpY3MuTm9uUmVtb3ZhYmxlT3ZlcnJpZGU6",
          "AjgBGmsKHU1hdHJpeE92ZXJyaWRlUGFyYW1ldGVyc0VudHJ5EgsKA2tleRgB",
          "IAEoCRI5CgV2YWx1ZRgCIAEoCzIqLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk5v",
          "blJlbW92YWJsZU92ZXJyaWRlOgI4ARpwCh5UZXh0dXJlT3ZlcnJpZGVQYXJh",
          "bWV0ZXJzRW50cnkSCwoDa2V5GAEgASgJEj0KBXZhbHVlGAIgASgLMi4udnJv",
          "aWRfY29yZS5zcGVjaWZpY3MuVGV4dHVyZVBhcmFtZXRlck92ZXJyaWRlOgI4",
          "ARprCh1WZWN0b3JPdmVycmlkZVBhcmFtZXRlcnNFbnRyeRILCgNrZXkYASAB",
          "KAkSOQoFdmFsdWUYAiABKAsyKi52cm9pZF9jb3JlLnNwZWNpZmljcy5Ob25S",
          "ZW1vdmFibGVPdmVycmlkZToCOAFCH6oCHFZSb2lkQ29yZS5Qcm90b2J1Zi5T",
          "cGVjaWZpY3NiBnByb3RvMw=="));
    // Every imported file descriptor must be passed in the order the schema lists its
    // dependencies, or building the descriptor fails.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ShaderKeywordsOverrideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.RenderModeOverrideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.TextureParameterOverrideReflection.Descriptor, global::CyveZo.Protobuf.Specifics.NonRemovableOverrideReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.Material), global::CyveZo.Protobuf.Specifics.Material.Parser, new[]{ "Id", "SharedElementInfo", "TransferElementInfo", "ObjectNameOverride", "NameOverride", "RenderQueueOverride", "ShaderIdOverride", "RenderModeOverride", "ShaderKeywordsOverride", "ColorOverrideParameters", "FloatOverrideParameters", "MatrixOverrideParameters", "TextureOverrideParameters", "VectorOverrideParameters" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, null, null, null, null, })
        }));
  }
  #endregion
}

}

#endregion Designer generated code
