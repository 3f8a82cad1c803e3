/*
 * Builds the file descriptor for the SharedRecipe message the first time Descriptor is read. It
 * maps that message to the SharedRecipe class, its Parser and the property names AssetHeader,
 * Name, PresetId, Edited, BaseModelDefinitionId, PartGroupIds, AttachmentIds and
 * GlobalResourceDefinitionId, in field order.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from assets/shared_recipe/shared_recipe.proto</summary>
  public static partial class SharedRecipeReflection {

    #region Descriptor
    /// <summary>File descriptor for assets/shared_recipe/shared_recipe.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// Set only by the static constructor, which runs before any read of Descriptor, so a read
    /// never sees it unset.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    static SharedRecipeReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cihhc3NldHMvc2hhcmVkX3JlY2lwZS9zaGFyZWRfcmVjaXBlLnByb3RvEgp2",
            "cm9pZF9jb3JlGhNhc3NldHMvaGVhZGVyLnByb3RvGiFwcmltaXRpdmVzL2xv",
            "Y2FsaXplZF9zdHJpbmcucHJvdG8ihAIKDFNoYXJlZFJlY2lwZRItCgxhc3Nl",
            "dF9oZWFkZXIYASABKAsyFy52cm9pZF9jb3JlLkFzc2V0SGVhZGVyEikKBG5h",
            "bWUYAiABKAsyGy52cm9pZF9jb3JlLkxvY2FsaXplZFN0cmluZxIRCglwcmVz",
            "ZXRfaWQYAyABKAkSDgoGZWRpdGVkGAQgASgIEiAKGGJhc2VfbW9kZWxfZGVm",
            "aW5pdGlvbl9pZBgFIAEoCRIWCg5wYXJ0X2dyb3VwX2lkcxgGIAMoCRIWCg5h",
            "dHRhY2htZW50X2lkcxgHIAMoCRIlCh1nbG9iYWxfcmVzb3VyY2VfZGVmaW5p",
            "dGlvbl9pZBgIIAEoCUISqgIPQ3l2ZVpvLlByb3RvYnVmYgZwcm90bzM="));
      // Passing the header and localized-string descriptors lets field types from those files
      // resolve. Reading each of those Descriptor properties runs that class's static constructor
      // first, so those descriptors exist before this one is built.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::CyveZo.Protobuf.HeaderReflection.Descriptor, global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.SharedRecipe), global::CyveZo.Protobuf.SharedRecipe.Parser, new[]{ "AssetHeader", "Name", "PresetId", "Edited", "BaseModelDefinitionId", "PartGroupIds", "AttachmentIds", "GlobalResourceDefinitionId" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
