/*
 * Defines a message that carries an id, an integer priority, an optional disable-flag id, and at
 * most one of six modifier sub-messages held in a single oneof slot called Body. The reflection
 * holder builds the message's file descriptor once from embedded serialized bytes and links it to
 * the descriptors of the wrapper types and the six modifier files. The message's Descriptor and
 * its parser registration depend on that descriptor. Instances move through the Google.Protobuf
 * pipeline: MergeFrom(CodedInputStream) reads tags into fields, and CalculateSize and WriteTo emit
 * them in field-number order. Clone, Equals and GetHashCode treat the active oneof case and any
 * unknown fields as part of the value.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace CyveZo.Protobuf.Specifics {
    /// <summary>Holder for reflection information generated from specifics/common/texture/texture_modifier.proto</summary>
    public static class TextureModifierReflection {
        #region Descriptor
        /// <summary>File descriptor for specifics/common/texture/texture_modifier.proto</summary>
        public static pbr::FileDescriptor Descriptor {
            get { return descriptor; }
        }
        /// <summary>
        /// Set once by the static constructor below; the runtime runs that constructor before the
        /// class is first used, so callers of Descriptor never see it unset.
        /// </summary>
        private static pbr::FileDescriptor descriptor;
        static TextureModifierReflection() {
            // The concatenated base64 pieces decode to the serialized descriptor bytes. Editing
            // any piece can make decoding or descriptor building throw while the type initializes,
            // and that failure then surfaces as a TypeInitializationException on every later
            // access.
            byte[] descriptorData = global::System.Convert.FromBase64String(
                    string.Concat(
                        "Ci9zcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvdGV4dHVyZV9tb2RpZmllci5w",
                        "cm90bxIUdnJvaWRfY29yZS5zcGVjaWZpY3MaHmdvb2dsZS9wcm90b2J1Zi93",
                        "cmFwcGVycy5wcm90bxo1c3BlY2lmaWNzL2NvbW1vbi90ZXh0dXJlL2NvbG9y",
                        "X292ZXJsYXlfbW9kaWZpZXIucHJvdG8aN3NwZWNpZmljcy9jb21tb24vdGV4",
                        "dHVyZS90ZXh0dXJlX292ZXJsYXlfbW9kaWZpZXIucHJvdG8aO3NwZWNpZmlj",
                        "cy9jb21tb24vdGV4dHVyZS90ZXh0dXJlX21hdGNhcF93YXJwX21vZGlmaWVy",
                        "LnByb3RvGjJzcGVjaWZpY3MvY29tbW9uL3RleHR1cmUvYWxwaGFfbWFza19t",
                        "b2RpZmllci5wcm90bxo6c3BlY2lmaWNzL2NvbW1vbi90ZXh0dXJlL3NraW5f",
                        "Z3JhZGF0aW9uX21hcF9tb2RpZmllci5wcm90bxpCc3BlY2lmaWNzL2NvbW1v",
                        "bi90ZXh0dXJlL3NraW5fZ3JhZGF0aW9uX21hcF9vdmVybGF5X21vZGlmaWVy",
                        "LnByb3RvIuQECg9UZXh0dXJlTW9kaWZpZXISCgoCaWQYASABKAkSEAoIcHJp",
                        "b3JpdHkYAiABKAUSNQoPZGlzYWJsZV9mbGFnX2lkGAggASgLMhwuZ29vZ2xl",
                        "LnByb3RvYnVmLlN0cmluZ1ZhbHVlEkwKFmNvbG9yX292ZXJsYXlfbW9kaWZp",
                        "ZXIYAyABKAsyKi52cm9pZF9jb3JlLnNwZWNpZmljcy5Db2xvck92ZXJsYXlN",
                        "b2RpZmllckgAElAKGHRleHR1cmVfb3ZlcmxheV9tb2RpZmllchgEIAEoCzIs",
                        "LnZyb2lkX2NvcmUuc3BlY2lmaWNzLlRleHR1cmVPdmVybGF5TW9kaWZpZXJI",
                        "ABJPChRtYXRjYXBfd2FycF9tb2RpZmllchgFIAEoCzIvLnZyb2lkX2NvcmUu",
                        "c3BlY2lmaWNzLlRleHR1cmVNYXRjYXBXYXJwTW9kaWZpZXJIABJGChNhbHBo",
                        "YV9tYXNrX21vZGlmaWVyGAYgASgLMicudnJvaWRfY29yZS5zcGVjaWZpY3Mu",
                        "QWxwaGFNYXNrTW9kaWZpZXJIABJVChtza2luX2dyYWRhdGlvbl9tYXBfbW9k",
                        "aWZpZXIYByABKAsyLi52cm9pZF9jb3JlLnNwZWNpZmljcy5Ta2luR3JhZGF0",
                        "aW9uTWFwTW9kaWZpZXJIABJkCiNza2luX2dyYWRhdGlvbl9tYXBfb3Zlcmxh",
                        "eV9tb2RpZmllchgJIAEoCzI1LnZyb2lkX2NvcmUuc3BlY2lmaWNzLlNraW5H",
                        "cmFkYXRpb25NYXBPdmVybGF5TW9kaWZpZXJIAEIGCgRib2R5Qh+qAhxWUm9p",
                        "ZENvcmUuUHJvdG9idWYuU3BlY2lmaWNzYgZwcm90bzM="));
            // Reading each dependency's Descriptor runs that holder's static constructor first, so
            // the wrapper and modifier types are built before this descriptor links to them. The
            // type info binds the single message to TextureModifier and its Parser. It gives the
            // property name for each field in declaration order, which is why DisableFlagId, field
            // 8, sits third. It also names the Body oneof.
            descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
                new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::CyveZo.Protobuf.Specifics.ColorOverlayModifierReflection.Descriptor, global::CyveZo.Protobuf.Specifics.TextureOverlayModifierReflection.Descriptor, global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifierReflection.Descriptor, global::CyveZo.Protobuf.Specifics.AlphaMaskModifierReflection.Descriptor, global::CyveZo.Protobuf.Specifics.SkinGradationMapModifierReflection.Descriptor, global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifierReflection.Descriptor, },
                new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
                    new pbr::GeneratedClrTypeInfo(typeof(global::CyveZo.Protobuf.Specifics.TextureModifier), global::CyveZo.Protobuf.Specifics.TextureModifier.Parser, new[]{ "Id", "Priority", "DisableFlagId", "ColorOverlayModifier", "TextureOverlayModifier", "MatcapWarpModifier", "AlphaMaskModifier", "SkinGradationMapModifier", "SkinGradationMapOverlayModifier" }, new[]{ "Body" }, null, null)
                }));
        }
        #endregion

    }
    /// <summary>
    /// Field state lives in id_, priority_ and disableFlagId_, plus the pair body_ and bodyCase_,
    /// which together hold at most one of the six modifier messages.
    /// </summary>
    public sealed class TextureModifier : pb::IMessage<TextureModifier> {
        /// <summary>
        /// Shared parser; its factory hands back a fresh empty TextureModifier for every parse, and
        /// the parser then fills that instance through MergeFrom.
        /// </summary>
        private static readonly pb::MessageParser<TextureModifier> _parser = new pb::MessageParser<TextureModifier>(() => new TextureModifier());
        /// <summary>
        /// Holds fields whose tags this class does not recognize, so they survive a read-write
        /// round trip; it stays null until the first such field is read or merged.
        /// </summary>
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pb::MessageParser<TextureModifier> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public static pbr::MessageDescriptor Descriptor {
            // Index 0 is the only message type that the type info above registers for this file.
            get { return global::CyveZo.Protobuf.Specifics.TextureModifierReflection.Descriptor.MessageTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TextureModifier() {
        }

        /// <summary>
        /// Copy constructor used by Clone. Scalars and strings are copied as values or as shared
        /// immutable references, while only the active Body case is deep-cloned, so later edits to
        /// the copy's modifier do not reach the original. When BodyCase is None, no case matches
        /// and Body stays empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TextureModifier(TextureModifier other) : this() {
            id_ = other.id_;
            priority_ = other.priority_;
            // Assigned through the property, which allows null, so an absent value stays absent in
            // the copy.
            DisableFlagId = other.DisableFlagId;
            switch (other.BodyCase) {
                case BodyOneofCase.ColorOverlayModifier:
                    ColorOverlayModifier = other.ColorOverlayModifier.Clone();
                    break;
                case BodyOneofCase.TextureOverlayModifier:
                    TextureOverlayModifier = other.TextureOverlayModifier.Clone();
                    break;
                case BodyOneofCase.MatcapWarpModifier:
                    MatcapWarpModifier = other.MatcapWarpModifier.Clone();
                    break;
                case BodyOneofCase.AlphaMaskModifier:
                    AlphaMaskModifier = other.AlphaMaskModifier.Clone();
                    break;
                case BodyOneofCase.SkinGradationMapModifier:
                    SkinGradationMapModifier = other.SkinGradationMapModifier.Clone();
                    break;
                case BodyOneofCase.SkinGradationMapOverlayModifier:
                    SkinGradationMapOverlayModifier = other.SkinGradationMapOverlayModifier.Clone();
                    break;
            }

            // Unknown fields are cloned as well, so the two instances do not share that set.
            _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public TextureModifier Clone() {
            return new TextureModifier(this);
        }

        /// <summary>Field number for the "id" field.</summary>
        public const int IdFieldNumber = 1;
        /// <summary>
        /// Starts as the empty string, which is also the proto3 default; an empty Id is skipped by
        /// WriteTo, CalculateSize and GetHashCode.
        /// </summary>
        private string id_ = "";
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string Id {
            get { return id_; }
            set {
                // Null is rejected with an ArgumentNullException, so Id is never null and the
                // Length checks elsewhere cannot fault.
                id_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "priority" field.</summary>
        public const int PriorityFieldNumber = 2;
        /// <summary>
        /// Zero is the default and is treated as unset: it is not written, and MergeFrom does not
        /// copy it over a nonzero value.
        /// </summary>
        private int priority_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int Priority {
            get { return priority_; }
            set {
                priority_ = value;
            }
        }

        /// <summary>Field number for the "disable_flag_id" field.</summary>
        public const int DisableFlagIdFieldNumber = 8;
        /// <summary>
        /// Codec for the string wrapper message. 66 is the complete tag, (8 &lt;&lt; 3) | 2,
        /// meaning field 8 with the length-delimited wire type, and the codec writes that tag
        /// itself.
        /// </summary>
        private static readonly pb::FieldCodec<string> _single_disableFlagId_codec = pb::FieldCodec.ForClassWrapper<string>(66);
        /// <summary>
        /// Null means the field is absent, which the wrapper keeps distinct from an empty string: a
        /// present "" is still written, sized and hashed.
        /// </summary>
        private string disableFlagId_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public string DisableFlagId {
            get { return disableFlagId_; }
            set {
                // Unlike Id, null is accepted here and clears the field.
                disableFlagId_ = value;
            }
        }

        /// <summary>Field number for the "color_overlay_modifier" field.</summary>
        public const int ColorOverlayModifierFieldNumber = 3;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::CyveZo.Protobuf.Specifics.ColorOverlayModifier ColorOverlayModifier {
            // Each Body getter returns the stored object only when bodyCase_ names its own case,
            // so once another case is set this one reads as null. Assigning a non-null value
            // replaces whatever case was active. Assigning null clears Body entirely, even when a
            // different case was the active one.
            get { return bodyCase_ == BodyOneofCase.ColorOverlayModifier ? (global::CyveZo.Protobuf.Specifics.ColorOverlayModifier) body_ : null; }
            set {
                body_ = value;
                bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.ColorOverlayModifier;
            }
        }

        /// <summary>Field number for the "texture_overlay_modifier" field.</summary>
        public const int TextureOverlayModifierFieldNumber = 4;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::CyveZo.Protobuf.Specifics.TextureOverlayModifier TextureOverlayModifier {
            get { return bodyCase_ == BodyOneofCase.TextureOverlayModifier ? (global::CyveZo.Protobuf.Specifics.TextureOverlayModifier) body_ : null; }
            set {
                body_ = value;
                bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.TextureOverlayModifier;
            }
        }

        /// <summary>Field number for the "matcap_warp_modifier" field.</summary>
        public const int MatcapWarpModifierFieldNumber = 5;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier MatcapWarpModifier {
            get { return bodyCase_ == BodyOneofCase.MatcapWarpModifier ? (global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier) body_ : null; }
            set {
                body_ = value;
                bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.MatcapWarpModifier;
            }
        }

        /// <summary>Field number for the "alpha_mask_modifier" field.</summary>
        public const int AlphaMaskModifierFieldNumber = 6;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::CyveZo.Protobuf.Specifics.AlphaMaskModifier AlphaMaskModifier {
            get { return bodyCase_ == BodyOneofCase.AlphaMaskModifier ? (global::CyveZo.Protobuf.Specifics.AlphaMaskModifier) body_ : null; }
            set {
                body_ = value;
                bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.AlphaMaskModifier;
            }
        }

        /// <summary>Field number for the "skin_gradation_map_modifier" field.</summary>
        public const int SkinGradationMapModifierFieldNumber = 7;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier SkinGradationMapModifier {
            get { return bodyCase_ == BodyOneofCase.SkinGradationMapModifier ? (global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier) body_ : null; }
            set {
                body_ = value;
                bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.SkinGradationMapModifier;
            }
        }

        /// <summary>Field number for the "skin_gradation_map_overlay_modifier" field.</summary>
        public const int SkinGradationMapOverlayModifierFieldNumber = 9;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier SkinGradationMapOverlayModifier {
            get { return bodyCase_ == BodyOneofCase.SkinGradationMapOverlayModifier ? (global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier) body_ : null; }
            set {
                body_ = value;
                bodyCase_ = value == null ? BodyOneofCase.None : BodyOneofCase.SkinGradationMapOverlayModifier;
            }
        }

        /// <summary>
        /// Holds the active oneof message as object; bodyCase_ tells which type to cast it to.
        /// </summary>
        private object body_;
        /// <summary>Enum of possible cases for the "body" oneof.</summary>
        public enum BodyOneofCase {
            /// <summary>
            /// Each nonzero value equals the field number of its case, so (int)bodyCase_ matches
            /// that case's field number; None (0) means no case is set.
            /// </summary>
            None = 0,
            ColorOverlayModifier = 3,
            TextureOverlayModifier = 4,
            MatcapWarpModifier = 5,
            AlphaMaskModifier = 6,
            SkinGradationMapModifier = 7,
            SkinGradationMapOverlayModifier = 9,
        }
        /// <summary>
        /// Always changed together with body_, by the case setters and by ClearBody.
        /// </summary>
        private BodyOneofCase bodyCase_ = BodyOneofCase.None;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public BodyOneofCase BodyCase {
            get { return bodyCase_; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void ClearBody() {
            // Resets the case and drops the reference, so the old modifier is no longer held.
            bodyCase_ = BodyOneofCase.None;
            body_ = null;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override bool Equals(object other) {
            // Any argument that is not a TextureModifier, including null, becomes null through as
            // and so compares unequal.
            return Equals(other as TextureModifier);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public bool Equals(TextureModifier other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Fields are compared by value. String != is ordinal, and for DisableFlagId it treats
            // null and "" as different.
            if (Id != other.Id) return false;
            if (Priority != other.Priority) return false;
            if (DisableFlagId != other.DisableFlagId) return false;
            // Inactive cases read as null on both sides, so object.Equals decides only on the
            // active case, where it delegates to the modifier's own Equals.
            if (!object.Equals(ColorOverlayModifier, other.ColorOverlayModifier)) return false;
            if (!object.Equals(TextureOverlayModifier, other.TextureOverlayModifier)) return false;
            if (!object.Equals(MatcapWarpModifier, other.MatcapWarpModifier)) return false;
            if (!object.Equals(AlphaMaskModifier, other.AlphaMaskModifier)) return false;
            if (!object.Equals(SkinGradationMapModifier, other.SkinGradationMapModifier)) return false;
            if (!object.Equals(SkinGradationMapOverlayModifier, other.SkinGradationMapOverlayModifier)) return false;
            if (BodyCase != other.BodyCase) return false;
            // Unknown fields count toward equality, so two messages that differ only in
            // unrecognized data are not equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override int GetHashCode() {
            // Fields at their defaults are skipped, so they add nothing; the active case's hash
            // and the case number itself are XORed in. Example: a message holding only Priority 5
            // hashes to 1 ^ 5.GetHashCode(), which is 1 ^ 5 = 4.
            int hash = 1;
            if (Id.Length != 0) hash ^= Id.GetHashCode();
            if (Priority != 0) hash ^= Priority.GetHashCode();
            // Checks the field, not the string, so a present empty DisableFlagId still changes the
            // hash.
            if (disableFlagId_ != null) hash ^= DisableFlagId.GetHashCode();
            if (bodyCase_ == BodyOneofCase.ColorOverlayModifier) hash ^= ColorOverlayModifier.GetHashCode();
            if (bodyCase_ == BodyOneofCase.TextureOverlayModifier) hash ^= TextureOverlayModifier.GetHashCode();
            if (bodyCase_ == BodyOneofCase.MatcapWarpModifier) hash ^= MatcapWarpModifier.GetHashCode();
            if (bodyCase_ == BodyOneofCase.AlphaMaskModifier) hash ^= AlphaMaskModifier.GetHashCode();
            if (bodyCase_ == BodyOneofCase.SkinGradationMapModifier) hash ^= SkinGradationMapModifier.GetHashCode();
            if (bodyCase_ == BodyOneofCase.SkinGradationMapOverlayModifier) hash ^= SkinGradationMapOverlayModifier.GetHashCode();
            hash ^= (int) bodyCase_;
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public override string ToString() {
            // Returns a JSON rendering of the message for diagnostics.
            return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void WriteTo(pb::CodedOutputStream output) {
            // Each raw tag is (field number << 3) | wire type. 10 is field 1, length-delimited,
            // and 16 is field 2, varint. 26, 34, 42, 50, 58 and 74 are fields 3 to 7 and 9, all
            // length-delimited. Fields are written in field-number order, which is why
            // DisableFlagId, field 8, appears between 7 and 9.
            if (Id.Length != 0) {
                output.WriteRawTag(10);
                output.WriteString(Id);
            }
            if (Priority != 0) {
                output.WriteRawTag(16);
                output.WriteInt32(Priority);
            }
            if (bodyCase_ == BodyOneofCase.ColorOverlayModifier) {
                output.WriteRawTag(26);
                output.WriteMessage(ColorOverlayModifier);
            }
            if (bodyCase_ == BodyOneofCase.TextureOverlayModifier) {
                output.WriteRawTag(34);
                output.WriteMessage(TextureOverlayModifier);
            }
            if (bodyCase_ == BodyOneofCase.MatcapWarpModifier) {
                output.WriteRawTag(42);
                output.WriteMessage(MatcapWarpModifier);
            }
            if (bodyCase_ == BodyOneofCase.AlphaMaskModifier) {
                output.WriteRawTag(50);
                output.WriteMessage(AlphaMaskModifier);
            }
            if (bodyCase_ == BodyOneofCase.SkinGradationMapModifier) {
                output.WriteRawTag(58);
                output.WriteMessage(SkinGradationMapModifier);
            }
            // Written whenever present, even as an empty string, through the wrapper codec, which
            // emits tag 66 followed by a nested wrapper message.
            if (disableFlagId_ != null) {
                _single_disableFlagId_codec.WriteTagAndValue(output, DisableFlagId);
            }
            if (bodyCase_ == BodyOneofCase.SkinGradationMapOverlayModifier) {
                output.WriteRawTag(74);
                output.WriteMessage(SkinGradationMapOverlayModifier);
            }
            // Unknown fields go last and unchanged, so data this class does not understand is
            // still passed on.
            if (_unknownFields != null) {
                _unknownFields.WriteTo(output);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public int CalculateSize() {
            // Must count exactly the bytes WriteTo emits, because nested messages are
            // length-prefixed with this value. Each known tag here takes one byte, since every
            // field number is below 16. The codec's size already includes its own tag.
            int size = 0;
            if (Id.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Id);
            }
            if (Priority != 0) {
                size += 1 + pb::CodedOutputStream.ComputeInt32Size(Priority);
            }
            if (disableFlagId_ != null) {
                size += _single_disableFlagId_codec.CalculateSizeWithTag(DisableFlagId);
            }
            if (bodyCase_ == BodyOneofCase.ColorOverlayModifier) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(ColorOverlayModifier);
            }
            if (bodyCase_ == BodyOneofCase.TextureOverlayModifier) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(TextureOverlayModifier);
            }
            if (bodyCase_ == BodyOneofCase.MatcapWarpModifier) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(MatcapWarpModifier);
            }
            if (bodyCase_ == BodyOneofCase.AlphaMaskModifier) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(AlphaMaskModifier);
            }
            if (bodyCase_ == BodyOneofCase.SkinGradationMapModifier) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SkinGradationMapModifier);
            }
            if (bodyCase_ == BodyOneofCase.SkinGradationMapOverlayModifier) {
                size += 1 + pb::CodedOutputStream.ComputeMessageSize(SkinGradationMapOverlayModifier);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(TextureModifier other) {
            // A null source is ignored rather than throwing.
            if (other == null) {
                return;
            }
            // Only non-default scalars overwrite, so merging a message with Id "" and Priority 0
            // leaves this instance's values as they were.
            if (other.Id.Length != 0) {
                Id = other.Id;
            }
            if (other.Priority != 0) {
                Priority = other.Priority;
            }
            if (other.disableFlagId_ != null) {
                // A present source value wins unless it is empty and this instance already has
                // one. Example: this "a" and other "" keeps "a"; this null and other "" becomes
                // ""; this "a" and other "b" becomes "b".
                if (disableFlagId_ == null || other.DisableFlagId != "") {
                    DisableFlagId = other.DisableFlagId;
                }
            }
            // When both sides hold the same case, the source merges into the existing modifier.
            // When the cases differ, this instance's getter returns null, so a new empty modifier
            // is assigned and the source is merged into it. That assignment switches the case, and
            // the old case is dropped.
            switch (other.BodyCase) {
                case BodyOneofCase.ColorOverlayModifier:
                    if (ColorOverlayModifier == null) {
                        ColorOverlayModifier = new global::CyveZo.Protobuf.Specifics.ColorOverlayModifier();
                    }
                    ColorOverlayModifier.MergeFrom(other.ColorOverlayModifier);
                    break;
                case BodyOneofCase.TextureOverlayModifier:
                    if (TextureOverlayModifier == null) {
                        TextureOverlayModifier = new global::CyveZo.Protobuf.Specifics.TextureOverlayModifier();
                    }
                    TextureOverlayModifier.MergeFrom(other.TextureOverlayModifier);
                    break;
                case BodyOneofCase.MatcapWarpModifier:
                    if (MatcapWarpModifier == null) {
                        MatcapWarpModifier = new global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier();
                    }
                    MatcapWarpModifier.MergeFrom(other.MatcapWarpModifier);
                    break;
                case BodyOneofCase.AlphaMaskModifier:
                    if (AlphaMaskModifier == null) {
                        AlphaMaskModifier = new global::CyveZo.Protobuf.Specifics.AlphaMaskModifier();
                    }
                    AlphaMaskModifier.MergeFrom(other.AlphaMaskModifier);
                    break;
                case BodyOneofCase.SkinGradationMapModifier:
                    if (SkinGradationMapModifier == null) {
                        SkinGradationMapModifier = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier();
                    }
                    SkinGradationMapModifier.MergeFrom(other.SkinGradationMapModifier);
                    break;
                case BodyOneofCase.SkinGradationMapOverlayModifier:
                    if (SkinGradationMapOverlayModifier == null) {
                        SkinGradationMapOverlayModifier = new global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier();
                    }
                    SkinGradationMapOverlayModifier.MergeFrom(other.SkinGradationMapOverlayModifier);
                    break;
            }

            // Unknown fields from both sides are combined.
            _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        public void MergeFrom(pb::CodedInputStream input) {
            uint tag;
            // Reads until ReadTag returns 0, which marks the end of the input or of the enclosing
            // length-limited message. Repeated scalar tags overwrite, so the last Id or Priority
            // read wins.
            while ((tag = input.ReadTag()) != 0) {
                if (tag == 10) {
                    Id = input.ReadString();
                    continue;
                }
                if (tag == 16) {
                    Priority = input.ReadInt32();
                    continue;
                }
                if (tag == 26) {
                    // When the same case is already active, a fresh builder is first filled from
                    // the current modifier, and the stream data is then merged over it. This lets
                    // a case split across several occurrences combine. Assigning the builder also
                    // replaces any other active case.
                    global::CyveZo.Protobuf.Specifics.ColorOverlayModifier subBuilder = new global::CyveZo.Protobuf.Specifics.ColorOverlayModifier();
                    if (bodyCase_ == BodyOneofCase.ColorOverlayModifier) {
                        subBuilder.MergeFrom(ColorOverlayModifier);
                    }
                    input.ReadMessage(subBuilder);
                    ColorOverlayModifier = subBuilder;
                    continue;
                }
                if (tag == 34) {
                    global::CyveZo.Protobuf.Specifics.TextureOverlayModifier subBuilder = new global::CyveZo.Protobuf.Specifics.TextureOverlayModifier();
                    if (bodyCase_ == BodyOneofCase.TextureOverlayModifier) {
                        subBuilder.MergeFrom(TextureOverlayModifier);
                    }
                    input.ReadMessage(subBuilder);
                    TextureOverlayModifier = subBuilder;
                    continue;
                }
                if (tag == 42) {
                    global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier subBuilder = new global::CyveZo.Protobuf.Specifics.TextureMatcapWarpModifier();
                    if (bodyCase_ == BodyOneofCase.MatcapWarpModifier) {
                        subBuilder.MergeFrom(MatcapWarpModifier);
                    }
                    input.ReadMessage(subBuilder);
                    MatcapWarpModifier = subBuilder;
                    continue;
                }
                if (tag == 50) {
                    global::CyveZo.Protobuf.Specifics.AlphaMaskModifier subBuilder = new global::CyveZo.Protobuf.Specifics.AlphaMaskModifier();
                    if (bodyCase_ == BodyOneofCase.AlphaMaskModifier) {
                        subBuilder.MergeFrom(AlphaMaskModifier);
                    }
                    input.ReadMessage(subBuilder);
                    AlphaMaskModifier = subBuilder;
                    continue;
                }
                if (tag == 58) {
                    global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier subBuilder = new global::CyveZo.Protobuf.Specifics.SkinGradationMapModifier();
                    if (bodyCase_ == BodyOneofCase.SkinGradationMapModifier) {
                        subBuilder.MergeFrom(SkinGradationMapModifier);
                    }
                    input.ReadMessage(subBuilder);
                    SkinGradationMapModifier = subBuilder;
                    continue;
                }
                if (tag == 66) {
                    string value = _single_disableFlagId_codec.Read(input);
                    // Same rule as the message merge: an empty wrapper value does not overwrite a
                    // value already present.
                    if (disableFlagId_ == null || value != "") {
                        DisableFlagId = value;
                    }
                    continue;
                }
                if (tag == 74) {
                    global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier subBuilder = new global::CyveZo.Protobuf.Specifics.SkinGradationMapOverlayModifier();
                    if (bodyCase_ == BodyOneofCase.SkinGradationMapOverlayModifier) {
                        subBuilder.MergeFrom(SkinGradationMapOverlayModifier);
                    }
                    input.ReadMessage(subBuilder);
                    SkinGradationMapOverlayModifier = subBuilder;
                    continue;
                }
                // Any other tag is kept, with its data, in _unknownFields instead of being
                // dropped.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            }
        }
    }
}

#endregion Designer generated code
