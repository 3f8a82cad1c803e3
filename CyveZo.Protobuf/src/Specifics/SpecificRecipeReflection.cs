/*
 * Holds the reflection data for the specific_recipe descriptor. Its static constructor decodes the
 * embedded base64 descriptor once on first use and registers SpecificRecipe with the properties
 * SharedElementInfo, TransferElementInfo and NameOverride. Building it first reads the descriptors
 * of the three files it depends on, so their reflection classes finish initializing before this
 * one does.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf.Specifics {

  /// <summary>Holder for reflection information generated from specifics/specific_recipe/specific_recipe.proto</summary>
  public static partial class SpecificRecipeReflection {

    #region Descriptor
    /// <summary>File descriptor for specifics/specific_recipe/specific_recipe.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static SpecificRecipeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci9zcGVjaWZpY3Mvc3BlY2lmaWNfcmVjaXBlL3NwZWNpZmljX3JlY2lwZS5w",
            "cm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaIXByaW1pdGl2ZXMvbG9jYWxp",
            "emVkX3N0cmluZy5wcm90bxpAc3BlY2lmaWNzL3NoYXJlZF9lbGVtZW50X2lu",
            "Zm8vb3B0aW9uYWxfc2hhcmVkX2VsZW1lbnRfaW5mby5wcm90bxpEc3BlY2lm",
            "aWNzL3RyYW5zZmVyX2VsZW1lbnRfaW5mby9vcHRpb25hbF90cmFuc2Zlcl9l",
            "bGVtZW50X2luZm8ucHJvdG8i7AEKDlNwZWNpZmljUmVjaXBlEkwKE3NoYXJl",
            "ZF9lbGVtZW50X2luZm8YASABKAsyLy52cm9pZF9jb3JlLnNwZWNpZmljcy5P",
            "cHRpb25hbFNoYXJlZEVsZW1lbnRJbmZvElAKFXRyYW5zZmVyX2VsZW1lbnRf",
            "aW5mbxgCIAEoCzIxLnZyb2lkX2NvcmUuc3BlY2lmaWNzLk9wdGlvbmFsVHJh",
            "bnNmZXJFbGVtZW50SW5mbxI6Cg1uYW1lX292ZXJyaWRlGAMgASgLMiMudnJv",
            "aWRfY29yZS5PcHRpb25hbExvY2FsaXplZFN0cmluZ0IcqgIZQ3l2ZVpvLlBy",
            "b3RvYnVmLlNwZWNpZmljc2IGcHJvdG8z"));
      // Reading each dependency's Descriptor here runs that class's static constructor first. The
      // library needs these descriptors to resolve the types this file refers to. The single type
      // info binds index 0 of MessageTypes to SpecificRecipe, with property names in field order.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalSharedElementInfoReflection.Descriptor, global::CyveZo.Protobuf.Specifics.OptionalTransferElementInfoReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.SpecificRecipe), global::CyveZo.Protobuf.Specifics.SpecificRecipe.Parser, new[]{ "SharedElementInfo", "TransferElementInfo", "NameOverride" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
