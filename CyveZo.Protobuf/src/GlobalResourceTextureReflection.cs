/*
 * Builds the file descriptor for GlobalResourceTexture, the element type of
 * GlobalResourceDefinition.Textures. The static constructor decodes the embedded descriptor bytes
 * and links them to three dependency descriptors, including the static-texture and matcap-texture
 * ones, so reading this Descriptor first builds those. It binds five property names and one oneof
 * exposed as Body.
 */
#pragma warning disable 1591, 0612, 3021 // Disable warnings https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs1591

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

	/// <summary>Holder for reflection information generated from Assets/global_resource_definition/global_resource_texture.proto</summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public static class GlobalResourceTextureReflection {

		#region Descriptor
		/// <summary>File descriptor for Assets/global_resource_definition/global_resource_texture.proto</summary>
		public static pbr::FileDescriptor Descriptor {
			get { return descriptor; }
		}
		private static pbr::FileDescriptor descriptor;

		/// <summary>
		/// Runs once, before the first Descriptor read.
		/// </summary>
		static GlobalResourceTextureReflection() {
			byte[] descriptorData = global::System.Convert.FromBase64String(
				string.Concat(
					"Cj9hc3NldHMvZ2xvYmFsX3Jlc291cmNlX2RlZmluaXRpb24vZ2xvYmFsX3Jl",
					"c291cmNlX3RleHR1cmUucHJvdG8SCnZyb2lkX2NvcmUaIXByaW1pdGl2ZXMv",
					"bG9jYWxpemVkX3N0cmluZy5wcm90bxpGYXNzZXRzL2dsb2JhbF9yZXNvdXJj",
					"ZV9kZWZpbml0aW9uL2dsb2JhbF9yZXNvdXJjZV9zdGF0aWNfdGV4dHVyZS5w",
					"cm90bxpGYXNzZXRzL2dsb2JhbF9yZXNvdXJjZV9kZWZpbml0aW9uL2dsb2Jh",
					"bF9yZXNvdXJjZV9tYXRjYXBfdGV4dHVyZS5wcm90byLyAQoVR2xvYmFsUmVz",
					"b3VyY2VUZXh0dXJlEgsKA2tleRgBIAEoCRIpCgRuYW1lGAIgASgLMhsudnJv",
					"aWRfY29yZS5Mb2NhbGl6ZWRTdHJpbmcSEwoLb2JqZWN0X25hbWUYAyABKAkS",
					"QQoOc3RhdGljX3RleHR1cmUYBCABKAsyJy52cm9pZF9jb3JlLkdsb2JhbFJl",
					"c291cmNlU3RhdGljVGV4dHVyZUgAEkEKDm1hdGNhcF90ZXh0dXJlGAUgASgL",
					"MicudnJvaWRfY29yZS5HbG9iYWxSZXNvdXJjZU1hdGNhcFRleHR1cmVIAEIG",
					"CgRib2R5QhWqAhJWUm9pZENvcmUuUHJvdG9idWZiBnByb3RvMw=="));
			// Reading each dependency's Descriptor here runs that holder's static constructor
			// first. That way GlobalResourceStaticTextureReflection and
			// GlobalResourceMatcapTextureReflection are built before this one. Property names are
			// matched to the message's fields by position, and the separate array names the oneof.
			descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
				new pbr::FileDescriptor[] { global::CyveZo.Protobuf.LocalizedStringReflection.Descriptor, global::CyveZo.Protobuf.GlobalResourceStaticTextureReflection.Descriptor, global::CyveZo.Protobuf.GlobalResourceMatcapTextureReflection.Descriptor, },
				new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
					new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.GlobalResourceTexture), global::CyveZo.Protobuf.GlobalResourceTexture.Parser, new[]{ "Key", "Name", "ObjectName", "StaticTexture", "MatcapTexture" }, new[]{ "Body" }, null, null)
				}));
		}
		#endregion

	}
}
#endregion Designer generated code
