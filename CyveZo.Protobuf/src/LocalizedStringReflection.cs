/*
 * Builds, once, the protobuf file descriptor that LocalizedString and OptionalLocalizedString both
 * read their Descriptor from. The static constructor decodes the embedded serialized descriptor
 * bytes and links them to the well-known wrappers file they depend on. It then binds each
 * described message to its C# type, parser and property names.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

  /// <summary>Holder for reflection information generated from primitives/localized_string.proto</summary>
  public static class LocalizedStringReflection {

    #region Descriptor
    /// <summary>File descriptor for primitives/localized_string.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The static constructor runs before the first use of this getter, so it never returns the
      // unset field.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static LocalizedStringReflection() {
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFwcmltaXRpdmVzL2xvY2FsaXplZF9zdHJpbmcucHJvdG8SCnZyb2lkX2Nv",
            "cmUaHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90byKkAgoPTG9jYWxp",
            "emVkU3RyaW5nEjkKE3VzZXJfZGVmaW5lZF9zdHJpbmcYASABKAsyHC5nb29n",
            "bGUucHJvdG9idWYuU3RyaW5nVmFsdWUSNgoQbG9jYWxpemF0aW9uX2tleRgC",
            "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRJMChF0cmFuc2xh",
            "dGVkX3N0cmluZxgDIAMoCzIxLnZyb2lkX2NvcmUuTG9jYWxpemVkU3RyaW5n",
            "LlRyYW5zbGF0ZWRTdHJpbmdFbnRyeRIXCg9mYWxsYmFja19zdHJpbmcYBCAB",
            "KAkaNwoVVHJhbnNsYXRlZFN0cmluZ0VudHJ5EgsKA2tleRgBIAEoCRINCgV2",
            "YWx1ZRgCIAEoCToCOAEiVwoXT3B0aW9uYWxMb2NhbGl6ZWRTdHJpbmcSKwoE",
            "Ym9keRgBIAEoCzIbLnZyb2lkX2NvcmUuTG9jYWxpemVkU3RyaW5nSABCDwoN",
            "b3B0aW9uYWxfYm9keUIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
      // The wrappers descriptor is passed as a dependency because two LocalizedString fields use
      // StringValue. Type infos follow the order of messages in the descriptor, which is why
      // LocalizedString reads index 0 and OptionalLocalizedString index 1. Property names follow
      // field order, "OptionalBody" names the oneof, and the single null nested entry stands for
      // the map's entry type, which has no C# class.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.LocalizedString), global::CyveZo.Protobuf.LocalizedString.Parser, new[]{ "UserDefinedString", "LocalizationKey", "TranslatedString", "FallbackString" }, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.OptionalLocalizedString), global::CyveZo.Protobuf.OptionalLocalizedString.Parser, new[]{ "Body" }, new[]{ "OptionalBody" }, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
