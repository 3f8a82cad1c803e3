/*
 * Defines two protobuf message classes. GlobalResourceDefinition pairs an optional AssetHeader
 * with a list of GlobalResourceTexture entries. GlobalResourceMatcapTexture holds a source texture
 * id, an optional Color, three floats and a flag. Both classes read themselves from a
 * CodedInputStream by switching on wire tags and write themselves back in field-number order. Both
 * keep unrecognised fields in an UnknownFieldSet, so those fields survive a read and rewrite.
 * CalculateSize must count exactly the bytes WriteTo emits, because an enclosing message uses it
 * as the length prefix.
 */
#pragma warning disable 1591, 0612, 3021 // Disable warnings https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs1591

#region Designer generated code
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace CyveZo.Protobuf {

	/// <summary>
	/// アセットとしてのヘッダー情報を持ち、この定義ファイルの本体の情報を持つ
	/// アセットの共通定義を持たない
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public sealed class GlobalResourceDefinition : pb::IMessage<GlobalResourceDefinition>
	{
		/// <summary>
		/// Shared parser whose factory creates a new empty instance, so each parse starts from a
		/// blank message.
		/// </summary>
		private static readonly pb::MessageParser<GlobalResourceDefinition> _parser = new pb::MessageParser<GlobalResourceDefinition>(() => new GlobalResourceDefinition());
		/// <summary>
		/// Holds fields read under tags this class does not handle. It stays null until one is
		/// seen, which is why each use below checks for null or goes through UnknownFieldSet
		/// helpers.
		/// </summary>
		private pb::UnknownFieldSet _unknownFields;

		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over these members by default.
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static pb::MessageParser<GlobalResourceDefinition> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static pbr::MessageDescriptor Descriptor {
			get { return global::CyveZo.Protobuf.GlobalResourceDefinitionReflection.Descriptor.MessageTypes[0]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceDefinition() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceDefinition(GlobalResourceDefinition other) : this() {
			// Deep copy: the header and the texture list are cloned rather than shared, so edits
			// to the copy do not reach the original. A null header stays null.
			assetHeader_ = other.assetHeader_ != null ? other.assetHeader_.Clone() : null;
			textures_ = other.textures_.Clone();
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceDefinition Clone() {
			return new GlobalResourceDefinition(this);
		}

		/// <summary>Field number for the "asset_header" field.</summary>
		public const int AssetHeaderFieldNumber = 1;
		/// <summary>
		/// Null means the header was never set or read. WriteTo, CalculateSize and GetHashCode skip
		/// it in that case.
		/// </summary>
		private global::CyveZo.Protobuf.AssetHeader assetHeader_;
		/// <summary>
		/// アセットヘッダー情報
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::CyveZo.Protobuf.AssetHeader AssetHeader {
			get { return assetHeader_; }
			set {
				// There is no null check here, so assigning null clears the header. The string
				// setter in GlobalResourceMatcapTexture rejects null instead.
				assetHeader_ = value;
			}
		}

		/// <summary>Field number for the "textures" field.</summary>
		public const int TexturesFieldNumber = 2;
		/// <summary>
		/// Codec for the repeated field. Tag 18 is field 2 with the length-delimited wire type, (2
		/// &lt;&lt; 3) | 2, and elements are built with GlobalResourceTexture.Parser.
		/// </summary>
		private static readonly pb::FieldCodec<global::CyveZo.Protobuf.GlobalResourceTexture> _repeated_textures_codec
			= pb::FieldCodec.ForMessage(18, global::CyveZo.Protobuf.GlobalResourceTexture.Parser);
		/// <summary>
		/// Readonly and exposed without a setter, so callers add, remove or clear entries on this
		/// one list instead of replacing it.
		/// </summary>
		private readonly pbc::RepeatedField<global::CyveZo.Protobuf.GlobalResourceTexture> textures_ = new pbc::RepeatedField<global::CyveZo.Protobuf.GlobalResourceTexture>();
		/// <summary>
		/// テクスチャ
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public pbc::RepeatedField<global::CyveZo.Protobuf.GlobalResourceTexture> Textures {
			get { return textures_; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override bool Equals(object other) {
			return Equals(other as GlobalResourceDefinition);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Equals(GlobalResourceDefinition other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			// object.Equals treats two null headers as equal and a null against a set header as
			// unequal; otherwise it defers to AssetHeader.Equals.
			if (!object.Equals(AssetHeader, other.AssetHeader)) return false;
			// Compares the two lists element by element, in order.
			if(!textures_.Equals(other.textures_)) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override int GetHashCode() {
			// Starts at 1 and XORs in the hash of the header only when it is set; the texture list
			// is always hashed, even when empty.
			int hash = 1;
			if (assetHeader_ != null) hash ^= AssetHeader.GetHashCode();
			hash ^= textures_.GetHashCode();
			if (_unknownFields != null) {
				hash ^= _unknownFields.GetHashCode();
			}
			return hash;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override string ToString() {
			// Produces a JSON rendering meant for diagnostics.
			return pb::JsonFormatter.ToDiagnosticString(this);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void WriteTo(pb::CodedOutputStream output) {
			if (assetHeader_ != null) {
				// Tag 10 is field 1 with the length-delimited wire type, (1 << 3) | 2.
				// WriteMessage then writes the header's byte length followed by its body.
				output.WriteRawTag(10);
				output.WriteMessage(AssetHeader);
			}
			// Writes one tag-18 entry per texture; an empty list writes nothing.
			textures_.WriteTo(output, _repeated_textures_codec);
			if (_unknownFields != null) {
				// Unknown fields go after the known ones, so a message that is read and rewritten
				// keeps them.
				_unknownFields.WriteTo(output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (assetHeader_ != null) {
				// One byte for tag 10, plus the header's length prefix and body. This must stay in
				// step with WriteTo.
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(AssetHeader);
			}
			size += textures_.CalculateSize(_repeated_textures_codec);
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(GlobalResourceDefinition other) {
			// Merging null is a no-op rather than an error.
			if (other == null) {
				return;
			}
			// The incoming header is merged field by field into the existing one, which is created
			// empty first if absent, instead of replacing it.
			if (other.assetHeader_ != null) {
				if (assetHeader_ == null) {
					assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
				}
				AssetHeader.MergeFrom(other.AssetHeader);
			}
			// Textures are appended, not replaced: merging a message with 2 textures into one with
			// 3 leaves 5.
			textures_.Add(other.textures_);
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at the end of the input or of the current length limit, which ends
			// the loop.
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						// Any other tag is stored rather than dropped, including field 1 or 2 sent
						// with a different wire type.
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
						break;
					case 10: {
						// A second tag-10 entry merges into the header already read rather than
						// replacing it.
						if (assetHeader_ == null) {
							assetHeader_ = new global::CyveZo.Protobuf.AssetHeader();
						}
						input.ReadMessage(assetHeader_);
						break;
					}
					case 18: {
						// Appends each texture read, so textures from several tag-18 entries
						// accumulate.
						textures_.AddEntriesFrom(input, _repeated_textures_codec);
						break;
					}
				}
			}
		}

	}

	/// <summary>
	/// マットキャップテクスチャリソース情報
	/// マットキャップテクスチャはアセットではない
	/// </summary>
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public sealed class GlobalResourceMatcapTexture : pb::IMessage<GlobalResourceMatcapTexture>
	{
		/// <summary>
		/// Same pattern as the parser above: each parse starts from a new empty instance.
		/// </summary>
		private static readonly pb::MessageParser<GlobalResourceMatcapTexture> _parser = new pb::MessageParser<GlobalResourceMatcapTexture>(() => new GlobalResourceMatcapTexture());
		private pb::UnknownFieldSet _unknownFields;

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static pb::MessageParser<GlobalResourceMatcapTexture> Parser { get { return _parser; } }

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public static pbr::MessageDescriptor Descriptor {
			// First message type of the matcap file descriptor. The first read runs
			// GlobalResourceMatcapTextureReflection's static constructor, which builds that
			// descriptor.
			get { return global::CyveZo.Protobuf.GlobalResourceMatcapTextureReflection.Descriptor.MessageTypes[0]; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		pbr::MessageDescriptor pb::IMessage.Descriptor {
			get { return Descriptor; }
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceMatcapTexture() {
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceMatcapTexture(GlobalResourceMatcapTexture other) : this() {
			// Strings and floats are copied directly and only the Color message is cloned, so the
			// copy shares no mutable field with the original.
			sourceTextureId_ = other.sourceTextureId_;
			baseColor_ = other.baseColor_ != null ? other.baseColor_.Clone() : null;
			strength_ = other.strength_;
			compression_ = other.compression_;
			rotation_ = other.rotation_;
			flip_ = other.flip_;
			_unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public GlobalResourceMatcapTexture Clone() {
			return new GlobalResourceMatcapTexture(this);
		}

		/// <summary>Field number for the "source_texture_id" field.</summary>
		public const int SourceTextureIdFieldNumber = 1;
		/// <summary>
		/// Starts empty and cannot become null because the setter rejects null. The Length checks
		/// below rely on that.
		/// </summary>
		private string sourceTextureId_ = "";
		/// <summary>
		/// 参照先テクスチャ
		/// </summary>
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public string SourceTextureId {
			get { return sourceTextureId_; }
			set {
				// Throws ArgumentNullException for null; assign an empty string to clear the id.
				sourceTextureId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
			}
		}

		/// <summary>Field number for the "base_color" field.</summary>
		public const int BaseColorFieldNumber = 2;
		/// <summary>
		/// Null means unset. A Color with all default values is still written as an empty embedded
		/// message, because only null is skipped.
		/// </summary>
		private global::CyveZo.Protobuf.Color baseColor_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public global::CyveZo.Protobuf.Color BaseColor {
			get { return baseColor_; }
			set {
				baseColor_ = value;
			}
		}

		/// <summary>Field number for the "strength" field.</summary>
		public const int StrengthFieldNumber = 3;
		/// <summary>
		/// Zero is the default and is not written, so on the wire a zero value cannot be told apart
		/// from an unset one. Compression and Rotation behave the same way.
		/// </summary>
		private float strength_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public float Strength {
			get { return strength_; }
			set {
				strength_ = value;
			}
		}

		/// <summary>Field number for the "compression" field.</summary>
		public const int CompressionFieldNumber = 4;
		private float compression_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public float Compression {
			get { return compression_; }
			set {
				compression_ = value;
			}
		}

		/// <summary>Field number for the "rotation" field.</summary>
		public const int RotationFieldNumber = 5;
		private float rotation_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public float Rotation {
			get { return rotation_; }
			set {
				rotation_ = value;
			}
		}

		/// <summary>Field number for the "flip" field.</summary>
		public const int FlipFieldNumber = 6;
		private bool flip_;
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Flip {
			get { return flip_; }
			set {
				flip_ = value;
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override bool Equals(object other) {
			return Equals(other as GlobalResourceMatcapTexture);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public bool Equals(GlobalResourceMatcapTexture other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (SourceTextureId != other.SourceTextureId) return false;
			if (!object.Equals(BaseColor, other.BaseColor)) return false;
			// Floats are compared by bit pattern, not with ==. A NaN equals a NaN with the same
			// bits, while 0 and -0 differ.
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Strength, other.Strength)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Compression, other.Compression)) return false;
			if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(Rotation, other.Rotation)) return false;
			if (Flip != other.Flip) return false;
			return Equals(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override int GetHashCode() {
			int hash = 1;
			// Only non-default fields are hashed, matching the skip rules in WriteTo. A zero,
			// empty or false field adds nothing to the hash.
			if (SourceTextureId.Length != 0) hash ^= SourceTextureId.GetHashCode();
			if (baseColor_ != null) hash ^= BaseColor.GetHashCode();
			if (Strength != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Strength);
			if (Compression != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Compression);
			if (Rotation != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(Rotation);
			if (Flip != false) hash ^= Flip.GetHashCode();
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
				output.WriteRawTag(10);
				output.WriteString(SourceTextureId);
			}
			if (baseColor_ != null) {
				output.WriteRawTag(18);
				output.WriteMessage(BaseColor);
			}
			if (Strength != 0F) {
				// 29 = (3 << 3) | 5: field 3 with the fixed 32-bit wire type, followed by 4
				// little-endian bytes.
				output.WriteRawTag(29);
				output.WriteFloat(Strength);
			}
			if (Compression != 0F) {
				// Tags 37 and 45 follow the same rule for fields 4 and 5.
				output.WriteRawTag(37);
				output.WriteFloat(Compression);
			}
			if (Rotation != 0F) {
				output.WriteRawTag(45);
				output.WriteFloat(Rotation);
			}
			if (Flip != false) {
				// 48 = (6 << 3) | 0: field 6 as a varint. A true flag takes one byte.
				output.WriteRawTag(48);
				output.WriteBool(Flip);
			}
			if (_unknownFields != null) {
				_unknownFields.WriteTo(output);
			}
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public int CalculateSize() {
			int size = 0;
			if (SourceTextureId.Length != 0) {
				size += 1 + pb::CodedOutputStream.ComputeStringSize(SourceTextureId);
			}
			if (baseColor_ != null) {
				size += 1 + pb::CodedOutputStream.ComputeMessageSize(BaseColor);
			}
			if (Strength != 0F) {
				// A tag byte plus a fixed 4-byte float, so a message with only strength 0.5 set
				// measures 5 bytes.
				size += 1 + 4;
			}
			if (Compression != 0F) {
				size += 1 + 4;
			}
			if (Rotation != 0F) {
				size += 1 + 4;
			}
			if (Flip != false) {
				// A tag byte plus the one-byte varint for true.
				size += 1 + 1;
			}
			if (_unknownFields != null) {
				size += _unknownFields.CalculateSize();
			}
			return size;
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(GlobalResourceMatcapTexture other) {
			if (other == null) {
				return;
			}
			// Scalars are copied only when they are non-default in other, so a merge never resets
			// a value back to 0, false or an empty id.
			if (other.SourceTextureId.Length != 0) {
				SourceTextureId = other.SourceTextureId;
			}
			// Color is merged into the existing instance, created first if absent, rather than
			// replaced.
			if (other.baseColor_ != null) {
				if (baseColor_ == null) {
					BaseColor = new global::CyveZo.Protobuf.Color();
				}
				BaseColor.MergeFrom(other.BaseColor);
			}
			if (other.Strength != 0F) {
				Strength = other.Strength;
			}
			if (other.Compression != 0F) {
				Compression = other.Compression;
			}
			if (other.Rotation != 0F) {
				Rotation = other.Rotation;
			}
			if (other.Flip != false) {
				Flip = other.Flip;
			}
			_unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
		}

		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public void MergeFrom(pb::CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(tag) {
					default:
						_unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
						break;
					case 10: {
						// If the id appears more than once, the last entry read wins.
						SourceTextureId = input.ReadString();
						break;
					}
					case 18: {
						// Repeated tag-18 entries merge into one Color.
						if (baseColor_ == null) {
							BaseColor = new global::CyveZo.Protobuf.Color();
						}
						input.ReadMessage(BaseColor);
						break;
					}
					case 29: {
						// Reads 4 bytes; cases 37 and 45 do the same for compression and rotation.
						Strength = input.ReadFloat();
						break;
					}
					case 37: {
						Compression = input.ReadFloat();
						break;
					}
					case 45: {
						Rotation = input.ReadFloat();
						break;
					}
					case 48: {
						Flip = input.ReadBool();
						break;
					}
				}
			}
		}

	}

	#endregion Designer generated code
}

#pragma warning restore 1591, 0612, 3021 // Disable warnings https://learn.microsoft.com/en-us/dotnet/csharp/language-reference/compiler-messages/cs1591
