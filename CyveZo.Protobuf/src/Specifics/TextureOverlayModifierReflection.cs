/*
 * Builds the file descriptor for the TextureOverlayModifier message once, from embedded serialized
 * bytes, and exposes it through Descriptor. The descriptor links to the wrapper, rectangle and
 * composition-mode descriptors. The type info binds it to the TextureOverlayModifier class and its
 * Parser, with eight property names in field declaration order and no oneofs.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
    /// <summary>Holder for reflection information generated from specifics/common/texture/texture_overlay_modifier.proto</summary>
    public static class TextureOverlayModifierReflection {
        #region Descriptor
        /// <summary>File descriptor for specifics/common/texture/texture_overlay_modifier.proto</summary>
        public static pbr::FileDescriptor Descriptor {
            get { return descriptor; }
        }
        private static pbr::FileDescriptor descriptor;
        /// <summary>
        /// The static constructor runs before the first access, so Descriptor is set by the time
        /// any caller reads it. An exception here surfaces as a TypeInitializationException on that
        /// access and on every later one.
        /// </summary>
        static TextureOverlayModifierReflection() {
            byte[] descriptorData = global::System.Convert.FromBase64String(
                    string.Concat(
                        "CjdzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvdGV4dHVyZV9vdmVybGF5X21v",
                        "ZGlmaWVyLnByb3RvEhR2cm9pZF9jb3JlLnNwZWNpZmljcxoeZ29vZ2xlL3By",
                        "b3RvYnVmL3dyYXBwZXJzLnByb3RvGhVwcmltaXRpdmVzL3JlY3QucHJvdG8a",
                        "L3NwZWNpZmljcy9jb21tb24vdGV4dHVyZS9jb21wb3NpdGlvbl9tb2RlLnBy",
                        "b3RvIt8CChZUZXh0dXJlT3ZlcmxheU1vZGlmaWVyEhgKEG92ZXJsYXlfaW1h",
                        "Z2VfaWQYASABKAkSGAoQb3ZlcmxheV9jb2xvcl9pZBgCIAEoCRJDCh1vdmVy",
                        "bGF5X2NvbG9yX2Rpc2FibGVfZmxhZ19pZBgIIAEoCzIcLmdvb2dsZS5wcm90",
                        "b2J1Zi5TdHJpbmdWYWx1ZRJBChJjb21wb3NpdGlvbl9tb2RlXzEYAyABKA4y",
                        "JS52cm9pZF9jb3JlLnNwZWNpZmljcy5Db21wb3NpdGlvbk1vZGUSEgoKY2xp",
                        "cHBpbmdfMRgEIAEoCBJBChJjb21wb3NpdGlvbl9tb2RlXzIYBSABKA4yJS52",
                        "cm9pZF9jb3JlLnNwZWNpZmljcy5Db21wb3NpdGlvbk1vZGUSEgoKY2xpcHBp",
                        "bmdfMhgGIAEoCBIeCgRhcmVhGAcgASgLMhAudnJvaWRfY29yZS5SZWN0Qh+q",
                        "AhxWUm9pZENvcmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
            // Reading RectReflection.Descriptor and CompositionModeReflection.Descriptor builds
            // those imported descriptors first, so this one can link to them.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, RectReflection.Descriptor, CompositionModeReflection.Descriptor, },
                new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
                    new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.TextureOverlayModifier), global::CyveZo.Protobuf.Specifics.TextureOverlayModifier.Parser, new[]{ "OverlayImageId", "OverlayColorId", "OverlayColorDisableFlagId", "CompositionMode1", "Clipping1", "CompositionMode2", "Clipping2", "Area" }, null, null, null)
                }));
        }
        #endregion

    }
}
#endregion Designer generated code
