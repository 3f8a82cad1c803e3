/*
 * Builds, once, the file descriptor that GlobalResourceMatcapTexture.Descriptor reads its message
 * type from. The static constructor decodes the embedded descriptor bytes, links them to the Color
 * descriptor they depend on, and binds the message's CLR type, parser and property names.
 */
#pragma warning disable 1591, 0612, 3021 // Disable warnings https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs1591

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

	/// <summary>
	/// Holder for reflection information generated from Assets/global_resource_definition/global_resource_matcap_texture.proto
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public static class GlobalResourceMatcapTextureReflection {

		#region Descriptor
		/// <summary>File descriptor for Assets/global_resource_definition/global_resource_matcap_texture.proto</summary>
		public static pbr::FileDescriptor Descriptor {
			get { return descriptor; }
		}
		private static pbr::FileDescriptor descriptor;

		/// <summary>
		/// Runs before the first read of Descriptor. Reading ColorReflection.Descriptor inside it
		/// builds that dependency first.
		/// </summary>
		static GlobalResourceMatcapTextureReflection() {
			byte[] descriptorData = global::System.Convert.FromBase64String(
				string.Concat(
					"CkZhc3NldHMvZ2xvYmFsX3Jlc291cmNlX2RlZmluaXRpb24vZ2xvYmFsX3Jl",
					"c291cmNlX21hdGNhcF90ZXh0dXJlLnByb3RvEgp2cm9pZF9jb3JlGhZwcmlt",
					"aXRpdmVzL2NvbG9yLnByb3RvIqYBChtHbG9iYWxSZXNvdXJjZU1hdGNhcFRl",
					"eHR1cmUSGQoRc291cmNlX3RleHR1cmVfaWQYASABKAkSJQoKYmFzZV9jb2xv",
					"chgCIAEoCzIRLnZyb2lkX2NvcmUuQ29sb3ISEAoIc3RyZW5ndGgYAyABKAIS",
					"EwoLY29tcHJlc3Npb24YBCABKAISEAoIcm90YXRpb24YBSABKAISDAoEZmxp",
					"cBgGIAEoCEIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
			// Property names are matched to the descriptor's fields by position, so the six names
			// here must stay in field order.
			descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
				new pbr::FileDescriptor[] { global::CyveZo.Protobuf.ColorReflection.Descriptor, },
				new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
					new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.GlobalResourceMatcapTexture), global::CyveZo.Protobuf.GlobalResourceMatcapTexture.Parser, new[]{ "SourceTextureId", "BaseColor", "Strength", "Compression", "Rotation", "Flip" }, null, null, null)
				}));
		}
		#endregion

	}
}
#endregion Designer generated code
