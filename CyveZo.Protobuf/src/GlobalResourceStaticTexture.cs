/*
 * Holds the descriptor for a single-field message, together with the GlobalResourceStaticTexture
 * class, which carries only a source texture id string. The reflection holder's static constructor
 * builds the descriptor from embedded bytes with no dependencies, and the message's Descriptor
 * property reads the first message type from it. The message writes its id under tag 10 only when
 * the id is non-empty. It keeps unrecognised fields so they survive a rewrite. Merging overwrites
 * the id only when the incoming one is non-empty.
 */
#pragma warning disable 1591, 0612, 3021 // Disable warnings https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs1591

#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

	/// <summary>
	/// Holder for reflection information generated from Assets/global_resource_definition/global_resource_static_texture.proto
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public static class GlobalResourceStaticTextureReflection {

		#region Descriptor
		/// <summary>File descriptor for Assets/global_resource_definition/global_resource_static_texture.proto</summary>
		public static pbr::FileDescriptor Descriptor {
			get { return descriptor; }
		}
		private static pbr::FileDescriptor descriptor;

		/// <summary>
		/// Runs once, before the first Descriptor read. There are no dependency descriptors, so the
		/// array passed below is empty.
		/// </summary>
		static GlobalResourceStaticTextureReflection() {
			byte[] descriptorData = global::System.Convert.FromBase64String(
				string.Concat(
					"CkZhc3NldHMvZ2xvYmFsX3Jlc291cmNlX2RlZmluaXRpb24vZ2xvYmFsX3Jl",
					"c291cmNlX3N0YXRpY190ZXh0dXJlLnByb3RvEgp2cm9pZF9jb3JlIjgKG0ds",
					"b2JhbFJlc291cmNlU3RhdGljVGV4dHVyZRIZChFzb3VyY2VfdGV4dHVyZV9p",
					"ZBgBIAEoCUIVqgISVlJvaWRDb3JlLlByb3RvYnVmYgZwcm90bzM="));
			// Binds the message type, its parser and its one property name to the first message of
			// the decoded descriptor.
			descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
				new pbr::FileDescriptor[] { },
				new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
					new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.GlobalResourceStaticTexture), global::CyveZo.Protobuf.GlobalResourceStaticTexture.Parser, new[]{ "SourceTextureId" }, null, null, null)
				}));
		}
		#endregion

	}

	/// <summary>
	/// A message with one string field. An empty id cannot be told apart from an unset one, because
	/// neither is written.
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public sealed class GlobalResourceStaticTexture : pb::IMessage<GlobalResourceStaticTexture>
	{
		private static readonly pb::MessageParser<GlobalResourceStaticTexture> _parser = new pb::MessageParser<GlobalResourceStaticTexture>(() => new GlobalResourceStaticTexture());
		private pb::UnknownFieldSet _unknownFields;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static pb::MessageParser<GlobalResourceStaticTexture> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static pbr::MessageDescriptor Descriptor {
			get { return global::CyveZo.Protobuf.GlobalResourceStaticTextureReflection.Descriptor.MessageTypes[0]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceStaticTexture() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceStaticTexture(GlobalResourceStaticTexture other) : this() {
			// Strings are immutable, so copying the reference is enough; the unknown fields are
			// cloned.
			sourceTextureId_ = other.sourceTextureId_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceStaticTexture Clone() {
			return new GlobalResourceStaticTexture(this);
		}

		/// <summary>Field number for the "source_texture_id" field.</summary>
		public const int SourceTextureIdFieldNumber = 1;
		/// <summary>
		/// Never null: it starts empty and the setter throws ArgumentNullException on null.
		/// </summary>
		private string sourceTextureId_ = "";
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SourceTextureId {
			get { return sourceTextureId_; }
			set {
				sourceTextureId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override bool Equals(object other) {
			return Equals(other as GlobalResourceStaticTexture);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Equals(GlobalResourceStaticTexture other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// Uses ordinal string comparison, then compares unknown fields. Two instances without
			// unknown fields compare on the id alone.
			if (SourceTextureId != other.SourceTextureId) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override int GetHashCode() {
			int hash = 1;
			// An empty id adds nothing, so an empty message without unknown fields hashes to 1.
			if (SourceTextureId.Length != 0) hash ^= SourceTextureId.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override string ToString() {
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(pb::CodedOutputStream output) {
			if (SourceTextureId.Length != 0) {
				// 10 = (1 << 3) | 2: field 1, length-delimited, followed by the UTF-8 byte length
				// and the bytes.
				output.WriteRawTag(10);
				output.WriteString(SourceTextureId);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (SourceTextureId.Length != 0) {
				// One tag byte, plus the length prefix and the UTF-8 bytes. For "ab" that is 1 + 1
				// + 2 = 4.
				size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceTextureId);
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(GlobalResourceStaticTexture other) {
			if (other == null) {
				return;
			}
			// An empty incoming id leaves the current one in place.
			if (other.SourceTextureId.Length != 0) {
				SourceTextureId = other.SourceTextureId;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// Loops until ReadTag returns 0 at the end of input. With several tag-10 entries, the
			// last one wins.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Unrecognised tags are stored here and written back later by WriteTo.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
						break;
					case 10: {
						SourceTextureId = input.ReadString();
						break;
					}
				}
			}
		}

	}
}
#endregion Designer generated code
